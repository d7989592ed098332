/*
 * Runs a full correspondence reconciliation in one pass over files and database. It first converts
 * the correspondence file in the working directory and checks the conversion counters. Each line
 * is then normalized and numbered, and the result is bulk-imported. A fixed sequence of encoded
 * SQL actions runs next, followed by three separate reader passes: one writes the export file, one
 * appends a summary section to a report file, and one writes a per-line error list. The passes
 * share the class fields pendingName, cache, cacheCount, retryCount and maxRetries as scratch
 * state. Their order matters because the report reads the export count and the database updates
 * must follow the import.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Text;

namespace DataExport
{
    internal partial class DatabaseHelper
    {
        /// <summary>
        /// NoInlining keeps this method as its own frame in stack traces. Every failure inside,
        /// including the checks that throw OException themselves, ends up wrapped in a single
        /// OException by the catch at the end. The outer finally then closes whichever of the five
        /// streams were opened, so a failure midway leaves no file handle open.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ExportReconciliation(String Path)
        {
            // All five streams are declared null outside both try blocks so that the outer finally
            // can see them and close only the ones that were actually created.
            QUATEVIA.API.PP.UTILS.Any2ansi oAny2Ansi = null;
            StreamWriter oFichierRend = null;
            StreamWriter oFichierErreurs = null;
            StreamWriter oFichierExp = null;
            StreamReader oFichierCrrespondance = null;
            StreamWriter oFichierEnr = null;

            try
            {
                try
                {
                    // Every file this method reads or writes is built by concatenating a decoded
                    // name onto this working directory.
                    string strRepTravail = (string)GetWorkDir(Config);

                    oAny2Ansi = new QUATEVIA.API.PP.UTILS.Any2ansi();

                    // This AccesBD object carries ExecuteAction, ImportFile and SelectRequest. The
                    // three reader passes further down open their own OleDbConnection on the same
                    // connection string instead.
                    QUATEVIA.API.PP.UTILS.BD.AccesBD oAccesBDCrrespdceSorties = new QUATEVIA.API.PP.UTILS.BD.AccesBD((string)connectionString);

                    // Two encoded statements are executed before any file work. They run
                    // unconditionally on every call, ahead of the import that depends on the
                    // database state they leave.
                    ExecuteAction(oAccesBDCrrespdceSorties, StringDecoder.Decode("RABSAE8AUAAgAFQAQQBCAEwARQAgAEMATwBSAFIARQBTAFAAXwBFAFgAUAA="));
                    ExecuteAction(oAccesBDCrrespdceSorties, StringDecoder.Decode("QwBSAEUAQQBUAEUAIABUAEEAQgBMAEUAIABDAE8AUgBSAEUAUwBQAF8ARQBYAFAAIAAoAEkARABDAE8AUgBSAEUAUwBQACAAQwBPAFUATgBUAEUAUgAsAE4AVQBNAEwASQBHAE4ARQAgAEkATgBUAEUARwBFAFIALABOAFUATQBBAEQATQAgAFQARQBYAFQAKAAyADAAKQAsAE4AVQBNAFIAUwBTACAAVABFAFgAVAAoADIAMAApACwATgBVAE0AUgBTAEEAIABMAE8ATgBHACwATgBVAE0AUwBFAFEARQBOAFEAIABUAEUAWABUACgAMgAwACkALABFAFIAUgBfAE4AQgBDAEgAQQBNAFAAUwAgAEkATgBUAEUARwBFAFIALABFAFIAUgBfAFAAUgBFAFMATgBVAE0AQQBEAE0ATgBVAE0AUgBTAFMAIABJAE4AVABFAEcARQBSACwARQBSAFIAXwBSAEEAVABUAEEAQwBIAE0ARQBOAFQASQBNAFAATwBTACAASQBOAFQARQBHAEUAUgAsAEUAUgBSAF8AUgBBAFQAVABBAEMASABNAFUATABUAEkAUABMAEUAIABJAE4AVABFAEcARQBSACwARQBSAFIAXwBOAFUATQBFAE4AUQBNAFUATABUAFIAUwBTACAASQBOAFQARQBHAEUAUgApAA=="));

                    // Called between the database preparation and the file conversion. Nothing in
                    // this method reads back what it produces.
                    WriteSpecFile();

                    // initialisation
                    long lngEquivalence  = 0;
                    // The three counters start at zero and are filled by reference by the
                    // conversion call. They are only read by the consistency check that follows
                    // it.
                    long lngRejet        = 0;
                    // Filled by reference together with the other two counters; its meaning comes
                    // only from ConvertToAnsi and the sum tested below.
                    long lngAvecLigave = 0;

                    // conversion du fichier de correspondance
                    if (ConvertToAnsi(oAny2Ansi, Suffix, ConcatStrings(strRepTravail, StringDecoder.Decode("XABjAG8AcgByAGUAcwBwAG8AbgBkAGEAbgBjAGUAXwBhAG4AcwBpAC4AdAB4AHQA")), ConcatStrings(strRepTravail, StringDecoder.Decode("")), true, 0, 150, ref lngEquivalence, ref lngAvecLigave, ref lngRejet) != 0)
                    {
                        // A nonzero return from ConvertToAnsi means the conversion failed. The run
                        // stops here, before anything is imported, with Suffix appended to the
                        // message.
                        throw (new commun.OException((string)ConcatStrings(StringDecoder.Decode("IABQAHIAbwBiAGwA6ABtAGUAIABkAGUAIABsAGUAYwB0AHUAcgBlACAAZAB1ACAAZgBpAGMAaABpAGUAcgAgAGQAZQAgAGMAbwByAHIAZQBzAHAAbwBuAGQAYQBuAGMAZQAgADoAIAA="), Suffix)));
                    }

                    // Throws the same message when the rejected count plus lngAvecLigave equals
                    // the total. For example, a total of 10 with 4 rejected and 6 in the other
                    // count gives 4 + 6 == 10 and aborts. An input yielding all three counters at
                    // 0 also matches and aborts.
                    if ((lngRejet + lngAvecLigave) == lngEquivalence)
                    {
                        throw (new commun.OException((string)ConcatStrings(StringDecoder.Decode("IABQAHIAbwBiAGwA6ABtAGUAIABkAGUAIABsAGUAYwB0AHUAcgBlACAAZAB1ACAAZgBpAGMAaABpAGUAcgAgAGQAZQAgAGMAbwByAHIAZQBzAHAAbwBuAGQAYQBuAGMAZQAgADoAIAA="), Suffix)));
                    }

                    // Reads the file at the same decoded path that was given to the conversion as
                    // its first path, using the encoding from GetDefaultEncoding.
                    oFichierCrrespondance = new StreamReader((string)ConcatStrings(strRepTravail, StringDecoder.Decode("XABjAG8AcgByAGUAcwBwAG8AbgBkAGEAbgBjAGUAXwBhAG4AcwBpAC4AdAB4AHQA")), (Encoding)GetDefaultEncoding());

                    // Opened with append false, so each run overwrites this file. It receives the
                    // rebuilt lines and is the file handed to ImportFile afterwards.
                    oFichierEnr = new StreamWriter((string)ConcatStrings(strRepTravail, StringDecoder.Decode("XABjAG8AcgByAGUAcwBwAG8AbgBkAGEAbgBjAGUALgB0AHgAdAA=")), false, (Encoding)GetDefaultEncoding());

                    // The shared fields are reset before the loop. pendingName holds the current
                    // raw line and is rebuilt in place before being written.
                    pendingName = string.Empty;
                    cacheCount = 0;

                    // NbReg counts every physical line read, including blank ones. The number
                    // appended to an output line is therefore its 1-based position in the
                    // converted file. Given three lines with the middle one empty, the outputs
                    // carry 1 and 3.
                    int NbReg = 0;

                    while ((pendingName = ReadLineText(oFichierCrrespondance)) != null)
                    {
                        NbReg++;

                        // Empty lines are skipped after being counted, so they produce no output
                        // line but still consume a number.
                        if (GetStringLength(pendingName) == 0)
                        {
                            continue;
                        }

                        // The split on ';' decides which branch rebuilds the line. cacheCount is
                        // the number of pieces, so a line without any ';' counts as 1.
                        cache = SplitText(pendingName, new char[] { ';' });
                        cacheCount = GetArrayLength(cache, 0);

                        // With fewer than three fields, a padding fragment is inserted, filled
                        // with ';' to a width of 3 - cacheCount (2 for one field, 1 for two
                        // fields). Two decoded fragments are then appended as this branch's
                        // marker.
                        if (cacheCount < 3)
                        {
                            pendingName = ConcatStrings(pendingName, PadRightChars(StringDecoder.Decode("OwA="), 3 - cacheCount, ';'));
                            pendingName = ConcatStrings(pendingName, StringDecoder.Decode("OwA="));
                            pendingName = ConcatStrings(pendingName, StringDecoder.Decode("MQA="));
                        }
                        else if (cacheCount > 3)
                        {
                            // ------------------------------------------------------------
                            // Reconstruction des libellés contenant des ";"
                            // ------------------------------------------------------------
                            String strLibelle = string.Empty;

                            // With more than three fields, the line is rebuilt from fields 0, 1
                            // and 2 only. Each of the first two is followed by the separator
                            // fragment, and field 2 closes the text. The cast to object[] assumes
                            // SplitText returns an array of strings.
                            for (int i = 0; i < 2; i++)
                            {
                                strLibelle = (string)ConcatThree(strLibelle, ((object[])cache)[i], StringDecoder.Decode("OwA="));
                            }

                            // Field 2 is added without a trailing separator so the rebuilt text
                            // ends exactly where the appended marker begins.
                            strLibelle = (string)ConcatStrings(strLibelle, ((object[])cache)[2]);

                            // The rebuilt text replaces the raw line, and the same two-fragment
                            // marker as the short-line branch is appended.
                            pendingName = strLibelle;
                            pendingName = ConcatStrings(pendingName, StringDecoder.Decode("OwA="));
                            pendingName = ConcatStrings(pendingName, StringDecoder.Decode("MQA="));
                        }
                        else
                        {
                            // A line with exactly three fields is kept as read, and it gets a
                            // marker whose second fragment differs from the other two branches.
                            pendingName = ConcatStrings(pendingName, StringDecoder.Decode("OwA="));
                            pendingName = ConcatStrings(pendingName, StringDecoder.Decode("MAA="));
                        }

                        // A second marker is chosen from the original split in cache, not from the
                        // rebuilt text. A non-empty field 0 gives one fragment pair, and so does
                        // an empty field 0 with a non-empty field 1. Both fields empty gives a
                        // different pair. A single empty field gets only the separator.
                        if (cacheCount >= 1)
                        {
                            if ((string)((object[])cache)[0] != "")
                            {
                                pendingName = ConcatStrings(pendingName, StringDecoder.Decode("OwA="));
                                pendingName = ConcatStrings(pendingName, StringDecoder.Decode("MAA="));
                            }
                            else if (cacheCount >= 2)
                            {
                                if ((string)((object[])cache)[1] != "")
                                {
                                    pendingName = ConcatStrings(pendingName, StringDecoder.Decode("OwA="));
                                    pendingName = ConcatStrings(pendingName, StringDecoder.Decode("MAA="));
                                }
                                else
                                {
                                    pendingName = ConcatStrings(pendingName, StringDecoder.Decode("OwA="));
                                    pendingName = ConcatStrings(pendingName, StringDecoder.Decode("MQA="));
                                }
                            }
                            else
                            {
                                pendingName = ConcatStrings(pendingName, StringDecoder.Decode("OwA="));
                            }
                        }
                        else
                        {
                            pendingName = ConcatStrings(pendingName, StringDecoder.Decode("OwA="));
                        }

                        // The line number from NbReg always closes the output line, after the
                        // separator fragment, whichever branches were taken above.
                        pendingName = ConcatThree(pendingName, StringDecoder.Decode("OwA="), NbReg.ToString());

                        oFichierEnr.WriteLine(pendingName);
                    }

                    // The writer and reader are closed explicitly so the rebuilt file is fully
                    // flushed to disk before ImportFile opens it.
                    CloseWriter(oFichierEnr);
                    CloseReader(oFichierCrrespondance);

                    // Loads the rebuilt file into the table named by the decoded string, passing 1
                    // as the last argument. A false result aborts the run with Suffix in the
                    // message.
                    if (!ImportFile(oAccesBDCrrespdceSorties, ConcatStrings(strRepTravail, StringDecoder.Decode("XABjAG8AcgByAGUAcwBwAG8AbgBkAGEAbgBjAGUALgB0AHgAdAA=")), StringDecoder.Decode("QwBPAFIAUgBFAFMAUABfAEkATQBQAA=="), 1))
                    {
                        throw (new commun.OException((string)ConcatStrings(StringDecoder.Decode("UAByAG8AYgBsAOgAbQBlACAAbABvAHIAcwAgAGQAZQAgAGwAJwBpAG0AcABvAHIAdABhAHQAaQBvAG4AIABkAGEAbgBzACAAbABhACAAYgBhAHMAZQAgAGQAdQAgAGYAaQBjAGgAaQBlAHIAcwAgAGQAZQAgAGMAbwByAHIAZQBzAHAAbwBuAGQAYQBuAGMAZQAgAA=="), Suffix)));
                    }

                    // Six encoded statements run in this fixed order right after the import, all
                    // on the same AccesBD object. No return value from ExecuteAction is checked
                    // here, so the order of these lines is the only sequencing between them.
                    ExecuteAction(oAccesBDCrrespdceSorties, StringDecoder.Decode("SQBOAFMARQBSAFQAIABJAE4AVABPACAAQwBPAFIAUgBFAFMAUABfAEUAWABQACAAUwBFAEwARQBDAFQAIABOAFUATQBMAEkARwBOAEUALABOAFUATQBBAEQATQAsAE4AVQBNAFIAUwBTACwATgBVAEwATAAgAEEAUwAgAE4AVQBNAFIAUwBBACwATgBVAE0AUwBFAFEARQBOAFEALABFAFIAUgBfAE4AQgBDAEgAQQBNAFAAUwAsAEUAUgBSAF8AUABSAEUAUwBOAFUATQBBAEQATQBOAFUATQBSAFMAUwAsAE4AVQBMAEwAIABBAFMAIABFAFIAUgBfAFIAQQBUAFQAQQBDAEgATQBFAE4AVABJAE0AUABPAFMALABOAFUATABMACAAQQBTACAARQBSAFIAXwBSAEEAVABUAEEAQwBIAE0AVQBMAFQASQBQAEwARQAsAE4AVQBMAEwAIABBAFMAIABFAFIAUgBfAE4AVQBNAEUATgBRAE0AVQBMAFQAUgBTAFMAIABGAFIATwBNACAAQwBPAFIAUgBFAFMAUABfAEkATQBQACAA"));
                    ExecuteAction(oAccesBDCrrespdceSorties, StringDecoder.Decode("VQBQAEQAQQBUAEUAIABDAE8AUgBSAEUAUwBQAF8ARQBYAFAALABSAFMAQQBfAEEARABNACAAUwBFAFQAIABDAE8AUgBSAEUAUwBQAF8ARQBYAFAALgBOAFUATQBSAFMAQQA9AFIAUwBBAF8AQQBEAE0ALgBOAE8AUgBTAEEALABDAE8AUgBSAEUAUwBQAF8ARQBYAFAALgBFAFIAUgBfAFIAQQBUAFQAQQBDAEgATQBFAE4AVABJAE0AUABPAFMAPQAwACwAQwBPAFIAUgBFAFMAUABfAEUAWABQAC4ARQBSAFIAXwBSAEEAVABUAEEAQwBIAE0AVQBMAFQASQBQAEwARQA9ADAAIABXAEgARQBSAEUAIAAoAFQAUgBJAE0AKABSAFMAQQBfAEEARABNAC4ATgBPAFIAUwBTACkAPQBUAFIASQBNACgAQwBPAFIAUgBFAFMAUABfAEUAWABQAC4ATgBVAE0AUgBTAFMAKQApAA=="));
                    ExecuteAction(oAccesBDCrrespdceSorties, StringDecoder.Decode("VQBQAEQAQQBUAEUAIABDAE8AUgBSAEUAUwBQAF8ARQBYAFAAIABTAEUAVAAgAEMATwBSAFIARQBTAFAAXwBFAFgAUAAuAEUAUgBSAF8AUgBBAFQAVABBAEMASABNAEUATgBUAEkATQBQAE8AUwA9ADEAIABXAEgARQBSAEUAIAAoAEMATwBSAFIARQBTAFAAXwBFAFgAUAAuAEUAUgBSAF8AUgBBAFQAVABBAEMASABNAEUATgBUAEkATQBQAE8AUwAgAEkAUwAgAE4AVQBMAEwAKQAgAEEATgBEACAASQBEAEMATwBSAFIARQBTAFAAIABJAE4AKABTAEUATABFAEMAVAAgAEkARABDAE8AUgBSAEUAUwBQACAARgBSAE8ATQAgAEMATwBSAFIARQBTAFAAXwBFAFgAUAAgAFMAIABMAEUARgBUACAASgBPAEkATgAgAFIAUwBBAF8AQQBEAE0AIABSACAATwBOACAAUwAuAE4AVQBNAEEARABNACAAPQAgAFIALgBBAEQATQBOAE8AUwBFAEoAIABXAEgARQBSAEUAIABSAC4AQQBEAE0ATgBPAFMARQBKACAASQBTACAATgBVAEwATAApAA=="));
                    ExecuteAction(oAccesBDCrrespdceSorties, StringDecoder.Decode("VQBQAEQAQQBUAEUAIABDAE8AUgBSAEUAUwBQAF8ARQBYAFAAIABTAEUAVAAgAEMATwBSAFIARQBTAFAAXwBFAFgAUAAuAEUAUgBSAF8AUgBBAFQAVABBAEMASABNAFUATABUAEkAUABMAEUAPQAxACAAVwBIAEUAUgBFACAAKABDAE8AUgBSAEUAUwBQAF8ARQBYAFAALgBFAFIAUgBfAFIAQQBUAFQAQQBDAEgATQBFAE4AVABJAE0AUABPAFMAIABJAFMAIABOAFUATABMACkAIABBAE4ARAAgAEkARABDAE8AUgBSAEUAUwBQACAASQBOACgAUwBFAEwARQBDAFQAIABJAEQAQwBPAFIAUgBFAFMAUAAgAEYAUgBPAE0AIABDAE8AUgBSAEUAUwBQAF8ARQBYAFAAIABTACAASQBOAE4ARQBSACAASgBPAEkATgAgAFIAUwBBAF8AQQBEAE0AIABSACAATwBOACAAUwAuAE4AVQBNAEEARABNACAAPQAgAFIALgBBAEQATQBOAE8AUwBFAEoAIABHAFIATwBVAFAAIABCAFkAIABTAC4ASQBEAEMATwBSAFIARQBTAFAAIABIAEEAVgBJAE4ARwAgAEMATwBVAE4AVAAoACoAKQA+ADEAKQA="));
                    ExecuteAction(oAccesBDCrrespdceSorties, StringDecoder.Decode("VQBQAEQAQQBUAEUAIABDAE8AUgBSAEUAUwBQAF8ARQBYAFAALABSAFMAQQBfAEEARABNACAAUwBFAFQAIABDAE8AUgBSAEUAUwBQAF8ARQBYAFAALgBOAFUATQBSAFMAQQA9AFIAUwBBAF8AQQBEAE0ALgBOAE8AUgBTAEEALABDAE8AUgBSAEUAUwBQAF8ARQBYAFAALgBOAFUATQBSAFMAUwA9AFIAUwBBAF8AQQBEAE0ALgBOAE8AUgBTAFMALABDAE8AUgBSAEUAUwBQAF8ARQBYAFAALgBFAFIAUgBfAFIAQQBUAFQAQQBDAEgATQBFAE4AVABJAE0AUABPAFMAPQAwACwAQwBPAFIAUgBFAFMAUABfAEUAWABQAC4ARQBSAFIAXwBSAEEAVABUAEEAQwBIAE0AVQBMAFQASQBQAEwARQA9ADAAIABXAEgARQBSAEUAIAAoAEMATwBSAFIARQBTAFAAXwBFAFgAUAAuAEUAUgBSAF8AUgBBAFQAVABBAEMASABNAEUATgBUAEkATQBQAE8AUwAgAEkAUwAgAE4AVQBMAEwAKQAgAEEATgBEACAAKABDAE8AUgBSAEUAUwBQAF8ARQBYAFAALgBFAFIAUgBfAFIAQQBUAFQAQQBDAEgATQBVAEwAVABJAFAATABFACAASQBTACAATgBVAEwATAApACAAQQBOAEQAIAAoAFQAUgBJAE0AKABSAFMAQQBfAEEARABNAC4AQQBEAE0ATgBPAFMARQBKACkAPQBUAFIASQBNACgAQwBPAFIAUgBFAFMAUABfAEUAWABQAC4ATgBVAE0AQQBEAE0AKQApAA=="));
                    ExecuteAction(oAccesBDCrrespdceSorties, StringDecoder.Decode("VQBQAEQAQQBUAEUAIABDAE8AUgBSAEUAUwBQAF8ARQBYAFAAIABTAEUAVAAgAEMATwBSAFIARQBTAFAAXwBFAFgAUAAuAEUAUgBSAF8ATgBVAE0ARQBOAFEATQBVAEwAVABSAFMAUwA9ADEAIABXAEgARQBSAEUAIAAgAE4AVQBNAFMARQBRAEUATgBRACAASQBOACgAUwBFAEwARQBDAFQAIABOAFUATQBTAEUAUQBFAE4AUQAgAEYAUgBPAE0AIAAoAFMARQBMAEUAQwBUACAARABJAFMAVABJAE4AQwBUACAATgBVAE0AUgBTAEEALABOAFUATQBTAEUAUQBFAE4AUQAgAEYAUgBPAE0AIABDAE8AUgBSAEUAUwBQAF8ARQBYAFAAIABXAEgARQBSAEUAIAAoAEMATwBSAFIARQBTAFAAXwBFAFgAUAAuAE4AVQBNAFIAUwBBACAASQBTACAATgBPAFQAIABOAFUATABMACkAIABBAE4ARAAgACgAQwBPAFIAUgBFAFMAUABfAEUAWABQAC4ATgBVAE0AUwBFAFEARQBOAFEAIABJAFMAIABOAE8AVAAgAE4AVQBMAEwAKQApACAARwBSAE8AVQBQACAAQgBZACAATgBVAE0AUwBFAFEARQBOAFEAIABIAEEAVgBJAE4ARwAgAEMATwBVAE4AVAAoACoAKQA+ADEAKQA="));

                    // fichier d'export des correspondances
                    oFichierExp = new StreamWriter((string)ConcatStrings(strRepTravail, StringDecoder.Decode("XABjAG8AcgByAGUAcwBwAG8AbgBkAGEAbgBjAGUAXwBlAHgAcAAuAHQAeAB0AA==")), false, (Encoding)GetDefaultEncoding());

                    // The rows this query returns are exactly the ones written to the export file
                    // by the loop below.
                    string strRequete = StringDecoder.Decode("UwBFAEwARQBDAFQAIAAqACAARgBSAE8ATQAgAEMATwBSAFIARQBTAFAAXwBFAFgAUAAgAFcASABFAFIARQAgAEUAUgBSAF8ATgBCAEMASABBAE0AUABTAD0AMAAgAEEATgBEACAARQBSAFIAXwBQAFIARQBTAE4AVQBNAEEARABNAE4AVQBNAFIAUwBTAD0AMAAgAEEATgBEACAARQBSAFIAXwBSAEEAVABUAEEAQwBIAE0ARQBOAFQASQBNAFAATwBTAD0AMAAgAEEATgBEACAARQBSAFIAXwBSAEEAVABUAEEAQwBIAE0AVQBMAFQASQBQAEwARQA9ADAAIABBAE4ARAAgAEUAUgBSAF8ATgBVAE0ARQBOAFEATQBVAEwAVABSAFMAUwAgAEkAUwAgAE4AVQBMAEwAIABPAFIARABFAFIAIABCAFkAIABOAFUATQBSAFMAQQAsAEkARABDAE8AUgBSAEUAUwBQAA==");

                    // Declared once and reassigned by each of the three reader passes. Each pass's
                    // finally releases them before the next pass reuses the variables.
                    OleDbCommand oCommande = null;
                    OleDbDataReader oLecteur = null;
                    OleDbConnection oConnexion = null;

                    // retryCount is reused as the number of exported rows. The report prints it,
                    // uses it as the numerator of both percentages, and the export file is deleted
                    // when it stays 0.
                    retryCount = 0;

                    try
                    {
                        // A dedicated OleDbConnection on the same connection string serves this
                        // pass, separate from the AccesBD object used above.
                        oConnexion = new OleDbConnection((string)connectionString);
                        oCommande = new OleDbCommand(strRequete, oConnexion);
                        OpenConnection(oConnexion);
                        oLecteur = (OleDbDataReader)ExecuteQueryReader(oCommande);

                        while (ReadNextRecord(oLecteur))
                        {
                            // Each row yields one line from five arguments. The first is
                            // FirstPart. MajorVersion is left-padded with '0' to 2 characters,
                            // MinorVersion to 4, and the first named column to 10. The second
                            // named column is written as plain text. For example, 3, 12 and 4567
                            // become 03, 0012 and 0000004567.
                            WriteFormattedLine(oFichierExp, StringDecoder.Decode("ewAwAH0AOwB7ADEAfQA7AHsAMgB9ADsAewAzAH0AOwB7ADQAfQA="), new object[]
                            {
                                FirstPart,
                                PadLeftChars(MajorVersion, 2, '0'),
                                PadLeftChars(MinorVersion, 4, '0'),
                                PadLeftChars(GetReaderValue(oLecteur, StringDecoder.Decode("TgBVAE0AUgBTAEEA")).ToString(), 10, '0'),
                                GetReaderValue(oLecteur, StringDecoder.Decode("TgBVAE0AUwBFAFEARQBOAFEA")).ToString()
                            });

                            // Incremented once per written line, so it equals the number of lines
                            // in the export file.
                            retryCount++;
                        }
                    }
                    finally
                    {
                        // The reader is closed before the command is disposed and the connection
                        // closed. The same release order is repeated after each pass.
                        if (oLecteur != null)
                        {
                            CloseDataReader(oLecteur);
                        }
                        if (oCommande != null)
                        {
                            DisposeComponent(oCommande);
                        }
                        // The connection is closed only while it is still Open. If OpenConnection
                        // threw, the state is not Open and this step is skipped.
                        if (oConnexion != null && GetConnectionState(oConnexion) == ConnectionState.Open)
                        {
                            CloseConnection(oConnexion);
                        }
                    }

                    // Nulled after closing so the outer finally does not close this writer a
                    // second time.
                    CloseWriter(oFichierExp);
                    oFichierExp = null;

                    // When no row was exported, the export file is removed rather than left empty.
                    if (retryCount == 0)
                    {
                        DeleteFile(ConcatStrings(strRepTravail, StringDecoder.Decode("XABjAG8AcgByAGUAcwBwAG8AbgBkAGEAbgBjAGUAXwBlAHgAcAAuAHQAeAB0AA==")));
                    }

                    // ---------------------------------
                    // compte rendu
                    // ---------------------------------

                    oFichierRend = new StreamWriter((string)ConcatStrings(strRepTravail, @"\CDAV\rapport.txt"), true, (Encoding)GetDefaultEncoding());

                    // The report writer opens in append mode, so every run adds a new section to
                    // the same file under the working directory. This header block surrounds a
                    // decoded title line with blank lines.
                    WriteEmptyLine(oFichierRend);
                    oFichierRend.WriteLine("");
                    oFichierRend.WriteLine(StringDecoder.Decode("LwAgACAAIAAgACAAUgBBAFAAUABPAFIAVAAgAEQARQAgAEMATwBOAFQAUgBPAEwARQAgAEQARQBTACAARgBJAEMASABJAEUAUgBTACAARABFACAAQwBPAFIAUgBFAFMAUABPAE4ARABBAE4AQwBFACAARQBOAFEAVQBFAFQARQAvAFAATQBTAEkAIAAgACAAIAAgACAAIAAgACAAIAAvAA=="));
                    oFichierRend.WriteLine("");
                    WriteEmptyLine(oFichierRend);

                    // An aggregate query whose single row supplies the five error totals and the
                    // overall row count. Each column is checked for null by position 0 to 5 and
                    // read by name.
                    strRequete = StringDecoder.Decode("UwBFAEwARQBDAFQAIABTAFUATQAoAEUAUgBSAF8ATgBCAEMASABBAE0AUABTACkAIABBAFMAIABFAFIAUgBOAEIAQwBIAEEATQBQAFMALABTAFUATQAoAEUAUgBSAF8AUABSAEUAUwBOAFUATQBBAEQATQBOAFUATQBSAFMAUwApACAAQQBTACAARQBSAFIAQQBCAFMAQQBEAE0AUgBTAFMALABTAFUATQAoAEUAUgBSAF8AUgBBAFQAVABBAEMASABNAEUATgBUAEkATQBQAE8AUwApACAAQQBTACAARQBSAFIAUgBBAFQASQBNAFAATwBTACwAUwBVAE0AKABFAFIAUgBfAFIAQQBUAFQAQQBDAEgATQBVAEwAVABJAFAATABFACkAIABBAFMAIABFAFIAUgBSAEEAVABNAFUATABUACwAUwBVAE0AKABFAFIAUgBfAE4AVQBNAEUATgBRAE0AVQBMAFQAUgBTAFMAKQAgAEEAUwAgAEUAUgBSAE4AVQBNAEUATgBRAE0AVQBMAFQAUgBTAFMAIAAsAEMATwBVAE4AVAAoACoAKQAgAEEAUwAgAE4AQgBUAE8AVABDAE8AUgBSAEUAUwBQACAARgBSAE8ATQAgAEMATwBSAFIARQBTAFAAXwBFAFgAUAA=");

                    try
                    {
                        oConnexion = new OleDbConnection((string)connectionString);
                        oCommande = new OleDbCommand(strRequete, oConnexion);
                        OpenConnection(oConnexion);
                        oLecteur = (OleDbDataReader)ExecuteQueryReader(oCommande);

                        // The counters start at 0 and stay 0 if the query returns no row or a sum
                        // is null, so an empty table reports no errors.
                        int NbErr41 = 0;
                        int NbErr42 = 0;
                        int NbErr43 = 0;
                        int NbErr44 = 0;
                        int NbErr45 = 0;
                        int NbCompte = 0;

                        // maxRetries is reused as the total number of rows from the aggregate and
                        // is the denominator of every percentage written below.
                        maxRetries = 0;

                        // The loop body runs once for the single aggregate row. If more rows came
                        // back, the last one would win.
                        while (ReadNextRecord(oLecteur))
                        {
                            NbErr41 = IsFieldNull(oLecteur, 0) ? 0 : ToInt(GetReaderValue(oLecteur, StringDecoder.Decode("RQBSAFIATgBCAEMASABBAE0AUABTAA==")));
                            NbErr42 = IsFieldNull(oLecteur, 1) ? 0 : ToInt(GetReaderValue(oLecteur, StringDecoder.Decode("RQBSAFIAQQBCAFMAQQBEAE0AUgBTAFMA")));
                            NbErr43 = IsFieldNull(oLecteur, 2) ? 0 : ToInt(GetReaderValue(oLecteur, StringDecoder.Decode("RQBSAFIAUgBBAFQASQBNAFAATwBTAA==")));
                            NbErr44 = IsFieldNull(oLecteur, 3) ? 0 : ToInt(GetReaderValue(oLecteur, StringDecoder.Decode("RQBSAFIAUgBBAFQATQBVAEwAVAA=")));
                            NbErr45 = IsFieldNull(oLecteur, 4) ? 0 : ToInt(GetReaderValue(oLecteur, StringDecoder.Decode("RQBSAFIATgBVAE0ARQBOAFEATQBVAEwAVABSAFMAUwA=")));
                            maxRetries = IsFieldNull(oLecteur, 5) ? 0 : ToInt(GetReaderValue(oLecteur, StringDecoder.Decode("TgBCAFQATwBUAEMATwBSAFIARQBTAFAA")));
                        }

                        // Counts rows through a separate encoded query. The cast to int assumes
                        // the driver returns a boxed int, and a null result leaves NbCompte at 0.
                        object oCompte = SelectRequest(oAccesBDCrrespdceSorties, StringDecoder.Decode("UwBFAEwARQBDAFQAIABDAE8AVQBOAFQAKAAqACkAIABmAHIAbwBtACAAQwBPAFIAUgBFAFMAUABfAEUAWABQACAAVwBIAEUAUgBFACAARQBSAFIAXwBOAEIAQwBIAEEATQBQAFMAPQAwACAAQQBOAEQAIABFAFIAUgBfAFAAUgBFAFMATgBVAE0AQQBEAE0ATgBVAE0AUgBTAFMAPQAwACAAQQBOAEQAIABFAFIAUgBfAFIAQQBUAFQAQQBDAEgATQBFAE4AVABJAE0AUABPAFMAPQAwACAAQQBOAEQAIABFAFIAUgBfAFIAQQBUAFQAQQBDAEgATQBVAEwAVABJAFAATABFAD0AMAAgAEEATgBEACAARQBSAFIAXwBOAFUATQBFAE4AUQBNAFUATABUAFIAUwBTACAASQBTACAATgBVAEwATAA="));

                        if (oCompte != null)
                        {
                            NbCompte = (int)oCompte;
                        }

                        // Computed in double to keep fractions. For example, 45 exported out of 60
                        // gives 45 * 100 / 60 = 75. The value is printed with the decoded format
                        // string.
                        double dblPourcentExp = retryCount * 100d / maxRetries;
                        oFichierRend.WriteLine(string.Concat(new object[]
                        {
                            StringDecoder.Decode("KgAqACoATgBvAG0AYgByAGUAIAB0AG8AdABhAGwAIABkACcAZQBuAHIAZQBnAGkAcwB0AHIAZQBtAGUAbgB0AHMAIABkAGUAIABjAG8AcgByAGUAcwBwAG8AbgBkAGEAbgBjAGUAIABlAHgAcABvAHIAdADpAHMAIAAoAHEAdQBpACAAcwBlAHIAbwBuAHQAIAB0AHIAYQBuAHMAbQBpAHMAKQA6ACAA"),
                            retryCount,
                            StringDecoder.Decode("IABzAHUAcgAgAA=="),
                            maxRetries,
                            StringDecoder.Decode("IAAoAA=="),
                            dblPourcentExp.ToString(StringDecoder.Decode("MAAuADAA")),
                            StringDecoder.Decode("JQApAA==")
                        }));

                        // Prints exported rows minus the count from the separate query. For
                        // example, 45 exported with NbCompte 40 prints 5.
                        oFichierRend.WriteLine(ConcatObjects(StringDecoder.Decode("IABkAG8AbgB0ACAAOgAgAA=="), retryCount - NbCompte, StringDecoder.Decode("IABjAG8AbgB0AGUAbgBhAG4AdAAgAGQAZQBzACAAZQByAHIAZQB1AHIAcwAgAG4AbwBuACAAYgBsAG8AcQB1AGEAbgB0AGUAcwAuAA==")));
                        WriteEmptyLine(oFichierRend);

                        // The complement of the exported share, using the same total. For example,
                        // with 60 rows and 45 exported, 15 * 100 / 60 = 25.
                        double dblPourcentNonExp = (maxRetries - retryCount) * 100d / maxRetries;
                        oFichierRend.WriteLine(string.Concat(new object[]
                        {
                            StringDecoder.Decode("KgAqACoATgBvAG0AYgByAGUAIAB0AG8AdABhAGwAIABkACcAZQBuAHIAZQBnAGkAcwB0AHIAZQBtAGUAbgB0AHMAIABkAGUAIABjAG8AcgByAGUAcwBwAG8AbgBkAGEAbgBjAGUAIABuAG8AbgAgAGUAeABwAG8AcgB0AOkAcwAgACgAcQB1AGkAIABuAGUAIABzAGUAcgBvAG4AdAAgAHAAYQBzACAAdAByAGEAbgBzAG0AaQBzACkAOgAgAA=="),
                            maxRetries - retryCount,
                            StringDecoder.Decode("IAAoAA=="),
                            dblPourcentNonExp.ToString(StringDecoder.Decode("MAAuADAA")),
                            StringDecoder.Decode("JQApAA==")
                        }));

                        WriteEmptyLine(oFichierRend);
                        WriteEmptyLine(oFichierRend);

                        oFichierRend.WriteLine(StringDecoder.Decode("KgAqACoATgBvAG0AYgByAGUAIABkACcAZQBuAHIAZQBnAGkAcwB0AHIAZQBtAGUAbgB0AHMAIABkAGUAIABjAG8AcgByAGUAcwBwAG8AbgBkAGEAbgBjAGUAIABjAG8AbgB0AGUAbgBhAG4AdAAgAGQAZQBzACAAZQByAHIAZQB1AHIAcwAgAG4AbwBuACAAYgBsAG8AcQB1AGEAbgB0AGUAcwAgACgAbgBlACAAYgBsAG8AcQB1AGEAbgB0ACAAcABhAHMAIABsAGEAIAB0AHIAYQBuAHMAbQBpAHMAcwBpAG8AbgAgAGQAZQAgAGwAJwBlAG4AcgBlAGcAaQBzAHQAcgBlAG0AZQBuAHQAKQAsACAAcABhAHIAIABuAHUAbQDpAHIAbwAgAGQAJwBlAHIAcgBlAHUAcgAgADoA"));
                        // This line is the same decoded text written further down when no error
                        // counter is positive. It is written here unconditionally under the first
                        // heading.
                        oFichierRend.WriteLine(StringDecoder.Decode("QQB1AGMAdQBuAA=="));
                        WriteEmptyLine(oFichierRend);

                        oFichierRend.WriteLine(StringDecoder.Decode("KgAqACoATgBvAG0AYgByAGUAIABkACcAZQBuAHIAZQBnAGkAcwB0AHIAZQBtAGUAbgB0AHMAIABkAGUAIABjAG8AcgByAGUAcwBwAG8AbgBkAGEAbgBjAGUAIABjAG8AbgB0AGUAbgBhAG4AdAAgAGQAZQBzACAAZQByAHIAZQB1AHIAcwAgAGIAbABvAHEAdQBhAG4AdABlAHMAIAAoAHEAdQBpACAAbgBlACAAcwBlAHIAbwBuAHQAIABwAGEAcwAgAHQAcgBhAG4AcwBtAGkAcwApACwAIABwAGEAcgAgAG4AdQBtAOkAcgBvACAAZAAnAGUAcgByAGUAdQByACAAOgA="));

                        // Each of codes 41 to 45 gets a line only when its total is positive. The
                        // line shows the count, the code literal and its share of all rows. For
                        // example, NbErr41 = 6 of 60 gives 10.
                        if (NbErr41 > 0)
                        {
                            double dblPourcent41 = NbErr41 * 100d / maxRetries;
                            WriteFormattedLineOfThree(oFichierRend, StringDecoder.Decode("IAAgACAAIAB7ADAAfQAgAGUAbgByAGUAZwBpAHMAdAByAGUAbQBlAG4AdAAoAHMAKQAgAGUAbgAgAGUAcgByAGUAdQByACAAbgCwAHsAMQB9ACAAKAB7ADIAfQAlACkA"), NbErr41.ToString(), "41", dblPourcent41.ToString(StringDecoder.Decode("MAAuADAA")));
                        }

                        // Same rule for code 42, with its share computed against the same total
                        // maxRetries.
                        if (NbErr42 > 0)
                        {
                            double dblPourcent42 = NbErr42 * 100d / maxRetries;
                            WriteFormattedLineOfThree(oFichierRend, StringDecoder.Decode("IAAgACAAIAB7ADAAfQAgAGUAbgByAGUAZwBpAHMAdAByAGUAbQBlAG4AdAAoAHMAKQAgAGUAbgAgAGUAcgByAGUAdQByACAAbgCwAHsAMQB9ACAAKAB7ADIAfQAlACkA"), NbErr42.ToString(), "42", dblPourcent42.ToString(StringDecoder.Decode("MAAuADAA")));
                        }

                        // Same rule for code 43; a zero total skips the line entirely.
                        if (NbErr43 > 0)
                        {
                            double dblPourcent43 = NbErr43 * 100d / maxRetries;
                            WriteFormattedLineOfThree(oFichierRend, StringDecoder.Decode("IAAgACAAIAB7ADAAfQAgAGUAbgByAGUAZwBpAHMAdAByAGUAbQBlAG4AdAAoAHMAKQAgAGUAbgAgAGUAcgByAGUAdQByACAAbgCwAHsAMQB9ACAAKAB7ADIAfQAlACkA"), NbErr43.ToString(), "43", dblPourcent43.ToString(StringDecoder.Decode("MAAuADAA")));
                        }

                        // Same rule for code 44.
                        if (NbErr44 > 0)
                        {
                            double dblPourcent44 = NbErr44 * 100d / maxRetries;
                            WriteFormattedLineOfThree(oFichierRend, StringDecoder.Decode("IAAgACAAIAB7ADAAfQAgAGUAbgByAGUAZwBpAHMAdAByAGUAbQBlAG4AdAAoAHMAKQAgAGUAbgAgAGUAcgByAGUAdQByACAAbgCwAHsAMQB9ACAAKAB7ADIAfQAlACkA"), NbErr44.ToString(), "44", dblPourcent44.ToString(StringDecoder.Decode("MAAuADAA")));
                        }

                        // Same rule for code 45, the last of the five per-code lines.
                        if (NbErr45 > 0)
                        {
                            double dblPourcent45 = NbErr45 * 100d / maxRetries;
                            WriteFormattedLineOfThree(oFichierRend, StringDecoder.Decode("IAAgACAAIAB7ADAAfQAgAGUAbgByAGUAZwBpAHMAdAByAGUAbQBlAG4AdAAoAHMAKQAgAGUAbgAgAGUAcgByAGUAdQByACAAbgCwAHsAMQB9ACAAKAB7ADIAfQAlACkA"), NbErr45.ToString(), "45", dblPourcent45.ToString(StringDecoder.Decode("MAAuADAA")));
                        }

                        // When all five totals are zero, a single fallback line replaces the
                        // per-code list.
                        if (NbErr41 == 0 && NbErr42 == 0 && NbErr43 == 0 && NbErr44 == 0 && NbErr45 == 0)
                        {
                            oFichierRend.WriteLine(StringDecoder.Decode("QQB1AGMAdQBuAA=="));
                        }

                        WriteEmptyLine(oFichierRend);
                    }
                    finally
                    {
                        if (oLecteur != null)
                        {
                            CloseDataReader(oLecteur);
                        }
                        if (oCommande != null)
                        {
                            DisposeComponent(oCommande);
                        }
                        if (oConnexion != null && GetConnectionState(oConnexion) == ConnectionState.Open)
                        {
                            CloseConnection(oConnexion);
                        }
                    }

                    // liste des erreurs par ligne
                    oFichierErreurs = new StreamWriter((string)ConcatStrings(strRepTravail, StringDecoder.Decode("")), false, (Encoding)GetDefaultEncoding());
                    // The error file is opened with append false and starts with one decoded
                    // header line, written before any row is read.
                    oFichierErreurs.WriteLine(StringDecoder.Decode("TgBVAE0ATABJAEcATgBFADsATgBVAE0AUgBTAFMAOwBOAFUATQBBAEQATQBJAE4AOwBOAEIARQBSAFIARQBVAFIAUwA7AEwASQBTAFQARQAgAEUAUgBSAEUAVQBSAFMA"));

                    // The rows returned by this query are the ones listed in the error file, one
                    // line per row.
                    strRequete = StringDecoder.Decode("UwBFAEwARQBDAFQAIAAqACAAZgByAG8AbQAgAEMATwBSAFIARQBTAFAAXwBFAFgAUAAgAFcASABFAFIARQAgAEUAUgBSAF8ATgBCAEMASABBAE0AUABTAD0AMQAgAE8AUgAgAEUAUgBSAF8AUABSAEUAUwBOAFUATQBBAEQATQBOAFUATQBSAFMAUwA9ADEAIABPAFIAIABFAFIAUgBfAFIAQQBUAFQAQQBDAEgATQBFAE4AVABJAE0AUABPAFMAPQAxACAATwBSACAARQBSAFIAXwBSAEEAVABUAEEAQwBIAE0AVQBMAFQASQBQAEwARQA9ADEAIABPAFIAIABFAFIAUgBfAE4AVQBNAEUATgBRAE0AVQBMAFQAUgBTAFMAPQAxACAATwBSAEQARQBSACAAQgBZACAATgBVAE0ATABJAEcATgBFAA==");

                    try
                    {
                        oConnexion = new OleDbConnection((string)connectionString);
                        oCommande = new OleDbCommand(strRequete, oConnexion);
                        OpenConnection(oConnexion);
                        oLecteur = (OleDbDataReader)ExecuteQueryReader(oCommande);

                        string strLigneErreur = string.Empty;
                        int NbErreurs = 0;

                        while (ReadNextRecord(oLecteur))
                        {
                            // Both accumulators are reset for each row, so codes never carry over
                            // between lines.
                            strLigneErreur = string.Empty;
                            NbErreurs = 0;

                            // Every column is examined. Only five specific decoded column names
                            // map to codes 41 to 45, and any other column leaves strCodeErreur
                            // empty and is ignored.
                            for (int iChamp = 0; iChamp < GetFieldCount(oLecteur); iChamp++)
                            {
                                string strCodeErreur = string.Empty;
                                string strNomChamp = (string)GetColumnName(oLecteur, iChamp);

                                if (strNomChamp != null)
                                {
                                    if (AreStringsEqual(strNomChamp, StringDecoder.Decode("RQBSAFIAXwBOAEIAQwBIAEEATQBQAFMA")))
                                    {
                                        strCodeErreur = "41";
                                    }
                                    else if (AreStringsEqual(strNomChamp, StringDecoder.Decode("RQBSAFIAXwBQAFIARQBTAE4AVQBNAEEARABNAE4AVQBNAFIAUwBTAA==")))
                                    {
                                        strCodeErreur = "42";
                                    }
                                    else if (AreStringsEqual(strNomChamp, StringDecoder.Decode("RQBSAFIAXwBSAEEAVABUAEEAQwBIAE0ARQBOAFQASQBNAFAATwBTAA==")))
                                    {
                                        strCodeErreur = "43";
                                    }
                                    else if (AreStringsEqual(strNomChamp, StringDecoder.Decode("RQBSAFIAXwBSAEEAVABUAEEAQwBIAE0AVQBMAFQASQBQAEwARQA=")))
                                    {
                                        strCodeErreur = "44";
                                    }
                                    else if (AreStringsEqual(strNomChamp, StringDecoder.Decode("RQBSAFIAXwBOAFUATQBFAE4AUQBNAFUATABUAFIAUwBTAA==")))
                                    {
                                        strCodeErreur = "45";
                                    }
                                }

                                // A code is recorded only when its column is non-null and equals
                                // 1. The cast to int requires the value to be boxed as an int. For
                                // example, flags set for 41 and 44 give two recorded codes and
                                // NbErreurs = 2.
                                if (strCodeErreur != string.Empty && !IsFieldNull(oLecteur, iChamp) && (int)GetColumnValue(oLecteur, iChamp) == 1)
                                {
                                    strLigneErreur = (string)ConcatThree(strLigneErreur, StringDecoder.Decode("OwA="), strCodeErreur);
                                    NbErreurs++;
                                }
                            }

                            // The error count goes in front of the accumulated codes. For example,
                            // two codes produce the text 2 followed by each code with its
                            // separator fragment in front.
                            strLigneErreur = (string)ConcatStrings(NbErreurs.ToString(), strLigneErreur);

                            // Fields are prepended from right to left. The column read by name
                            // here is checked for null at position 2, and the next one at position
                            // 3. The final order is line number, the position-3 value, the
                            // position-2 value, count, then codes.
                            object oNumAdm = IsFieldNull(oLecteur, 2) ? "" : GetReaderValue(oLecteur, StringDecoder.Decode("TgBVAE0AQQBEAE0A"));
                            strLigneErreur = (string)ConcatObjects(oNumAdm, StringDecoder.Decode("OwA="), strLigneErreur);
                            strLigneErreur = (string)ConcatObjects(IsFieldNull(oLecteur, 3) ? "" : GetReaderValue(oLecteur, StringDecoder.Decode("TgBVAE0AUgBTAFMA")), StringDecoder.Decode("OwA="), strLigneErreur);

                            // The line number column is converted with ToInt and becomes the first
                            // field of the written line.
                            int iNumLigne = ToInt(GetReaderValue(oLecteur, StringDecoder.Decode("TgBVAE0ATABJAEcATgBFAA==")));
                            strLigneErreur = (string)ConcatThree(iNumLigne.ToString(), StringDecoder.Decode("OwA="), strLigneErreur);

                            oFichierErreurs.WriteLine(strLigneErreur);
                        }
                    }
                    finally
                    {
                        if (oLecteur != null)
                        {
                            CloseDataReader(oLecteur);
                        }
                        if (oCommande != null)
                        {
                            DisposeComponent(oCommande);
                        }
                        if (oConnexion != null && GetConnectionState(oConnexion) == ConnectionState.Open)
                        {
                            CloseConnection(oConnexion);
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    // Any exception from the steps above, including the OExceptions raised by the
                    // checks, is wrapped again. The new message is a decoded prefix, a newline and
                    // the original message, and the original exception is kept as the inner one.
                    throw new commun.OException((string)ConcatThree(StringDecoder.Decode("UAByAG8AYgBsAOgAbQBlACAAbABvAHIAcwAgAGQAdQAgAHQAcgBhAGkAdABlAG0AZQBuAHQAIABkAHUAIABkAGUAIABjAG8AcgByAGUAcwBwAG8AbgBkAGEAbgBjAGUAIABlAG4AcQB1AOoAdABlAC8AUABNAFMASQA="), GetNewLine(), GetExceptionMessage(ex)), ex);
                }
            }
            finally
            {
                // Runs on success and on failure alike. Each stream that is still referenced is
                // closed, and any left null was either never opened or already closed and cleared.
                if (oFichierRend != null)
                {
                    CloseWriter(oFichierRend);
                }
                // The error-list writer is closed only here; unlike the export writer it has no
                // explicit close earlier in the method.
                if (oFichierErreurs != null)
                {
                    CloseWriter(oFichierErreurs);
                }
                if (oFichierExp != null)
                {
                    CloseWriter(oFichierExp);
                }
                // The reader and the rebuilt-file writer were already closed before the import on
                // the normal path. These calls matter when an exception occurs during the line
                // loop.
                if (oFichierCrrespondance != null)
                {
                    CloseReader(oFichierCrrespondance);
                }
                if (oFichierEnr != null)
                {
                    CloseWriter(oFichierEnr);
                }
            }
        }
    }
}
