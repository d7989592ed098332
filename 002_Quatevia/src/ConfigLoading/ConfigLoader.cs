/*
 * Runs a multi-stage check-and-report job over one delimited text file, using a database reached
 * through the connectionString field. The file is first passed through scslqG4GG, and its output
 * is read line by line. Each non-empty line is rewritten into a fixed shape with marker fragments
 * and its line number, and the result is imported through b7rBXWSO5. A series of J6Bb9VaYQ
 * statements then runs against the imported data, and OleDb queries produce three outputs: an
 * export file, an appended summary with counts and percentages for error codes 41 to 45, and a
 * per-line error listing. The stages must run in this order because each one reads what the
 * previous one wrote. The method also leaves its results in the class fields targetList,
 * pendingItem, pendingCount, stateCode and phase.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Text;
using QUATEVIA.API.PP.UTILS;
using QUATEVIA.API.PP.UTILS.BD;

namespace ConfigLoading
{
    internal partial class ConfigLoader
    {
        /// <summary>
        /// NoInlining stops the JIT from inlining this method, so it keeps its own frame in stack
        /// traces. The input parameter is not read anywhere in the body. Any exception raised
        /// inside is rethrown as a commun.OException that wraps the original.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ExportConformityReport(string input)
        {
            // The five streams are declared outside the try so that the outer finally can close
            // whichever of them were opened before a failure.
            StreamWriter reportWriter = null, errorWriter = null, exportWriter = null;
            StreamReader ansiReader = null;
            StreamWriter correspWriter = null;

            try
            {
                // Every file path below is built by concatenating this folder string with an
                // encoded file name.
                string folder = (string)ERtVfDkgE(Config);
                Any2ansi converter = new Any2ansi();
                AccesBD database = new AccesBD((string)connectionString);
                // These two statements go through J6Bb9VaYQ on the same AccesBD instance before
                // any file work starts. The table they prepare is the one that later inserts and
                // updates write to.
                J6Bb9VaYQ(database, EncodedText.j("RABSAE8AUAAgAFQAQQBCAEwARQAgAEMATwBSAFIARQBTAFAAXwBFAFgAUAA="));
                J6Bb9VaYQ(database, EncodedText.j("QwBSAEUAQQBUAEUAIABUAEEAQgBMAEUAIABDAE8AUgBSAEUAUwBQAF8ARQBYAFAAIAAoAEkARABDAE8AUgBSAEUAUwBQACAAQwBPAFUATgBUAEUAUgAsAE4AVQBNAEwASQBHAE4ARQAgAEkATgBUAEUARwBFAFIALABOAFUATQBBAEQATQAgAFQARQBYAFQAKAAyADAAKQAsAE4AVQBNAFIAUwBTACAAVABFAFgAVAAoADIAMAApACwATgBVAE0AUgBTAEEAIABMAE8ATgBHACwATgBVAE0AUwBFAFEARQBOAFEAIABUAEUAWABUACgAMgAwACkALABFAFIAUgBfAE4AQgBDAEgAQQBNAFAAUwAgAEkATgBUAEUARwBFAFIALABFAFIAUgBfAFAAUgBFAFMATgBVAE0AQQBEAE0ATgBVAE0AUgBTAFMAIABJAE4AVABFAEcARQBSACwARQBSAFIAXwBSAEEAVABUAEEAQwBIAE0ARQBOAFQASQBNAFAATwBTACAASQBOAFQARQBHAEUAUgAsAEUAUgBSAF8AUgBBAFQAVABBAEMASABNAFUATABUAEkAUABMAEUAIABJAE4AVABFAEcARQBSACwARQBSAFIAXwBOAFUATQBFAE4AUQBNAFUATABUAFIAUwBTACAASQBOAFQARQBHAEUAUgApAA=="));
                t3Daje6yO();
                // These three counters are filled by reference inside scslqG4GG. They are only
                // used for the consistency check just below.
                long lineCount = 0, secondCount = 0, firstCount = 0;
                // A non-zero return from scslqG4GG aborts the whole job. The third argument is the
                // same path that is opened for reading a few lines down.
                if (scslqG4GG(converter, Target, string.Concat(folder, EncodedText.j("XABjAG8AcgByAGUAcwBwAG8AbgBkAGEAbgBjAGUAXwBhAG4AcwBpAC4AdAB4AHQA")), string.Concat(folder, EncodedText.j("")), true, 0, 150, ref lineCount, ref firstCount, ref secondCount) != 0)
                    throw new commun.OException(string.Concat(EncodedText.j("IABQAHIAbwBiAGwA6ABtAGUAIABkAGUAIABsAGUAYwB0AHUAcgBlACAAZAB1ACAAZgBpAGMAaABpAGUAcgAgAGQAZQAgAGMAbwByAHIAZQBzAHAAbwBuAGQAYQBuAGMAZQAgADoAIAA="), Target));
                // This fails when the two counters add up exactly to lineCount. For example, 4 + 6
                // against 10 lines throws, while 3 + 6 against 10 lines continues.
                if ((secondCount + firstCount) == lineCount)
                    throw new commun.OException(string.Concat(EncodedText.j("IABQAHIAbwBiAGwA6ABtAGUAIABkAGUAIABsAGUAYwB0AHUAcgBlACAAZAB1ACAAZgBpAGMAaABpAGUAcgAgAGQAZQAgAGMAbwByAHIAZQBzAHAAbwBuAGQAYQBuAGMAZQAgADoAIAA="), Target));
                // Both streams use the encoding returned by Ev99MSOlO. The writer is opened with
                // append set to false, so any earlier copy of its file is overwritten.
                ansiReader = new StreamReader(string.Concat(folder, EncodedText.j("XABjAG8AcgByAGUAcwBwAG8AbgBkAGEAbgBjAGUAXwBhAG4AcwBpAC4AdAB4AHQA")), (Encoding)Ev99MSOlO());
                correspWriter = new StreamWriter(string.Concat(folder, EncodedText.j("XABjAG8AcgByAGUAcwBwAG8AbgBkAGEAbgBjAGUALgB0AHgAdAA=")), false, (Encoding)Ev99MSOlO());
                // These class fields are reset here and then reused as scratch state for each
                // line. After the loop, targetList holds null, because the final ReadLine result
                // is assigned before the null check.
                targetList = string.Empty;
                pendingCount = 0;
                int lineNumber = 0;
                while (true)
                {
                    string line = ansiReader.ReadLine();
                    targetList = line;
                    if (line == null) break;
                    // The counter is incremented before the blank-line check. Blank lines are
                    // never written, but they still use up a number, so output line numbers stay
                    // 1-based positions in the source file.
                    lineNumber++;
                    if (line.Length != 0)
                    {
                        // Splitting a non-empty line returns at least one element, so pendingCount
                        // is 1 or more from here on.
                        string[] fields = line.Split(new char[] { ';' });
                        pendingItem = fields;
                        pendingCount = fields.GetLength(0);
                        // Lines with fewer than three fields get padding fragments and then a flag
                        // fragment. PadRight only adds ';' characters when the fragment is shorter
                        // than 3 - pendingCount, which is a width of 2 for one field and 1 for two
                        // fields.
                        if (pendingCount < 3)
                        {
                            targetList = string.Concat(targetList, EncodedText.j("OwA=").PadRight(3 - pendingCount, ';'));
                            targetList = string.Concat(targetList, EncodedText.j("OwA="));
                            targetList = string.Concat(targetList, EncodedText.j("MQA="));
                        }
                        else if (pendingCount > 3)
                        {
                            // Lines with more than three fields are cut back to their first three.
                            // Fields 0 and 1 are each followed by the fragment passed at this
                            // step, field 2 is added last, and every extra field is dropped.
                            string firstFields = string.Empty;
                            for (int index = 0; index < 2; index++) firstFields = string.Concat(firstFields, fields[index], EncodedText.j("OwA="));
                            firstFields = string.Concat(firstFields, fields[2]);
                            targetList = firstFields;
                            targetList = string.Concat(targetList, EncodedText.j("OwA="));
                            // Short lines and over-long lines both receive the same flag fragment.
                            targetList = string.Concat(targetList, EncodedText.j("MQA="));
                        }
                        else
                        {
                            // Lines with exactly three fields keep their text as it is and receive
                            // a different flag fragment from the one used for short or long lines.
                            targetList = string.Concat(targetList, EncodedText.j("OwA="));
                            targetList = string.Concat(targetList, EncodedText.j("MAA="));
                        }
                        // A second flag is appended next. If field 0 is non-empty, or field 0 is
                        // empty but field 1 is not, the line gets the same fragment as the
                        // exact-three case. If both are empty, it gets the fragment used for short
                        // or long lines.
                        if (pendingCount >= 1)
                        {
                            if (fields[0] != "")
                            {
                                targetList = string.Concat(targetList, EncodedText.j("OwA="));
                                targetList = string.Concat(targetList, EncodedText.j("MAA="));
                            }
                            else if (pendingCount >= 2)
                            {
                                if (fields[1] != "")
                                {
                                    targetList = string.Concat(targetList, EncodedText.j("OwA="));
                                    targetList = string.Concat(targetList, EncodedText.j("MAA="));
                                }
                                else
                                {
                                    targetList = string.Concat(targetList, EncodedText.j("OwA="));
                                    targetList = string.Concat(targetList, EncodedText.j("MQA="));
                                }
                            }
                            else
                            {
                                targetList = string.Concat(targetList, EncodedText.j("OwA="));
                            }
                        }
                        else
                        {
                            targetList = string.Concat(targetList, EncodedText.j("OwA="));
                        }
                        // Every written line ends with the separator fragment and its source line
                        // number. For example, the fifth physical line ends with that fragment
                        // followed by "5".
                        targetList = string.Concat(targetList, EncodedText.j("OwA="), lineNumber.ToString());
                        correspWriter.WriteLine(targetList);
                    }
                }
                // Closing the writer flushes its buffered text to disk. This has to happen before
                // the file is handed to b7rBXWSO5 on the next step.
                correspWriter.Close();
                ansiReader.Close();
                // Imports the file that was just written, using the same path expression as the
                // writer. A false result aborts the job, and the message includes Target.
                if (!b7rBXWSO5(database, string.Concat(folder, EncodedText.j("XABjAG8AcgByAGUAcwBwAG8AbgBkAGEAbgBjAGUALgB0AHgAdAA=")), EncodedText.j("QwBPAFIAUgBFAFMAUABfAEkATQBQAA=="), 1))
                    throw new commun.OException(string.Concat(EncodedText.j("UAByAG8AYgBsAOgAbQBlACAAbABvAHIAcwAgAGQAZQAgAGwAJwBpAG0AcABvAHIAdABhAHQAaQBvAG4AIABkAGEAbgBzACAAbABhACAAYgBhAHMAZQAgAGQAdQAgAGYAaQBjAGgAaQBlAHIAcwAgAGQAZQAgAGMAbwByAHIAZQBzAHAAbwBuAGQAYQBuAGMAZQAgAA=="), Target));

                // These six statements run one after another on the same AccesBD object, and only
                // after a successful import. No return value from any of them is checked here.
                J6Bb9VaYQ(database, EncodedText.j("SQBOAFMARQBSAFQAIABJAE4AVABPACAAQwBPAFIAUgBFAFMAUABfAEUAWABQACAAUwBFAEwARQBDAFQAIABOAFUATQBMAEkARwBOAEUALABOAFUATQBBAEQATQAsAE4AVQBNAFIAUwBTACwATgBVAEwATAAgAEEAUwAgAE4AVQBNAFIAUwBBACwATgBVAE0AUwBFAFEARQBOAFEALABFAFIAUgBfAE4AQgBDAEgAQQBNAFAAUwAsAEUAUgBSAF8AUABSAEUAUwBOAFUATQBBAEQATQBOAFUATQBSAFMAUwAsAE4AVQBMAEwAIABBAFMAIABFAFIAUgBfAFIAQQBUAFQAQQBDAEgATQBFAE4AVABJAE0AUABPAFMALABOAFUATABMACAAQQBTACAARQBSAFIAXwBSAEEAVABUAEEAQwBIAE0AVQBMAFQASQBQAEwARQAsAE4AVQBMAEwAIABBAFMAIABFAFIAUgBfAE4AVQBNAEUATgBRAE0AVQBMAFQAUgBTAFMAIABGAFIATwBNACAAQwBPAFIAUgBFAFMAUABfAEkATQBQACAA"));
                J6Bb9VaYQ(database, EncodedText.j("VQBQAEQAQQBUAEUAIABDAE8AUgBSAEUAUwBQAF8ARQBYAFAALABSAFMAQQBfAEEARABNACAAUwBFAFQAIABDAE8AUgBSAEUAUwBQAF8ARQBYAFAALgBOAFUATQBSAFMAQQA9AFIAUwBBAF8AQQBEAE0ALgBOAE8AUgBTAEEALABDAE8AUgBSAEUAUwBQAF8ARQBYAFAALgBFAFIAUgBfAFIAQQBUAFQAQQBDAEgATQBFAE4AVABJAE0AUABPAFMAPQAwACwAQwBPAFIAUgBFAFMAUABfAEUAWABQAC4ARQBSAFIAXwBSAEEAVABUAEEAQwBIAE0AVQBMAFQASQBQAEwARQA9ADAAIABXAEgARQBSAEUAIAAoAFQAUgBJAE0AKABSAFMAQQBfAEEARABNAC4ATgBPAFIAUwBTACkAPQBUAFIASQBNACgAQwBPAFIAUgBFAFMAUABfAEUAWABQAC4ATgBVAE0AUgBTAFMAKQApAA=="));
                J6Bb9VaYQ(database, EncodedText.j("VQBQAEQAQQBUAEUAIABDAE8AUgBSAEUAUwBQAF8ARQBYAFAAIABTAEUAVAAgAEMATwBSAFIARQBTAFAAXwBFAFgAUAAuAEUAUgBSAF8AUgBBAFQAVABBAEMASABNAEUATgBUAEkATQBQAE8AUwA9ADEAIABXAEgARQBSAEUAIAAoAEMATwBSAFIARQBTAFAAXwBFAFgAUAAuAEUAUgBSAF8AUgBBAFQAVABBAEMASABNAEUATgBUAEkATQBQAE8AUwAgAEkAUwAgAE4AVQBMAEwAKQAgAEEATgBEACAASQBEAEMATwBSAFIARQBTAFAAIABJAE4AKABTAEUATABFAEMAVAAgAEkARABDAE8AUgBSAEUAUwBQACAARgBSAE8ATQAgAEMATwBSAFIARQBTAFAAXwBFAFgAUAAgAFMAIABMAEUARgBUACAASgBPAEkATgAgAFIAUwBBAF8AQQBEAE0AIABSACAATwBOACAAUwAuAE4AVQBNAEEARABNACAAPQAgAFIALgBBAEQATQBOAE8AUwBFAEoAIABXAEgARQBSAEUAIABSAC4AQQBEAE0ATgBPAFMARQBKACAASQBTACAATgBVAEwATAApAA=="));
                J6Bb9VaYQ(database, EncodedText.j("VQBQAEQAQQBUAEUAIABDAE8AUgBSAEUAUwBQAF8ARQBYAFAAIABTAEUAVAAgAEMATwBSAFIARQBTAFAAXwBFAFgAUAAuAEUAUgBSAF8AUgBBAFQAVABBAEMASABNAFUATABUAEkAUABMAEUAPQAxACAAVwBIAEUAUgBFACAAKABDAE8AUgBSAEUAUwBQAF8ARQBYAFAALgBFAFIAUgBfAFIAQQBUAFQAQQBDAEgATQBFAE4AVABJAE0AUABPAFMAIABJAFMAIABOAFUATABMACkAIABBAE4ARAAgAEkARABDAE8AUgBSAEUAUwBQACAASQBOACgAUwBFAEwARQBDAFQAIABJAEQAQwBPAFIAUgBFAFMAUAAgAEYAUgBPAE0AIABDAE8AUgBSAEUAUwBQAF8ARQBYAFAAIABTACAASQBOAE4ARQBSACAASgBPAEkATgAgAFIAUwBBAF8AQQBEAE0AIABSACAATwBOACAAUwAuAE4AVQBNAEEARABNACAAPQAgAFIALgBBAEQATQBOAE8AUwBFAEoAIABHAFIATwBVAFAAIABCAFkAIABTAC4ASQBEAEMATwBSAFIARQBTAFAAIABIAEEAVgBJAE4ARwAgAEMATwBVAE4AVAAoACoAKQA+ADEAKQA="));
                J6Bb9VaYQ(database, EncodedText.j("VQBQAEQAQQBUAEUAIABDAE8AUgBSAEUAUwBQAF8ARQBYAFAALABSAFMAQQBfAEEARABNACAAUwBFAFQAIABDAE8AUgBSAEUAUwBQAF8ARQBYAFAALgBOAFUATQBSAFMAQQA9AFIAUwBBAF8AQQBEAE0ALgBOAE8AUgBTAEEALABDAE8AUgBSAEUAUwBQAF8ARQBYAFAALgBOAFUATQBSAFMAUwA9AFIAUwBBAF8AQQBEAE0ALgBOAE8AUgBTAFMALABDAE8AUgBSAEUAUwBQAF8ARQBYAFAALgBFAFIAUgBfAFIAQQBUAFQAQQBDAEgATQBFAE4AVABJAE0AUABPAFMAPQAwACwAQwBPAFIAUgBFAFMAUABfAEUAWABQAC4ARQBSAFIAXwBSAEEAVABUAEEAQwBIAE0AVQBMAFQASQBQAEwARQA9ADAAIABXAEgARQBSAEUAIAAoAEMATwBSAFIARQBTAFAAXwBFAFgAUAAuAEUAUgBSAF8AUgBBAFQAVABBAEMASABNAEUATgBUAEkATQBQAE8AUwAgAEkAUwAgAE4AVQBMAEwAKQAgAEEATgBEACAAKABDAE8AUgBSAEUAUwBQAF8ARQBYAFAALgBFAFIAUgBfAFIAQQBUAFQAQQBDAEgATQBVAEwAVABJAFAATABFACAASQBTACAATgBVAEwATAApACAAQQBOAEQAIAAoAFQAUgBJAE0AKABSAFMAQQBfAEEARABNAC4AQQBEAE0ATgBPAFMARQBKACkAPQBUAFIASQBNACgAQwBPAFIAUgBFAFMAUABfAEUAWABQAC4ATgBVAE0AQQBEAE0AKQApAA=="));
                J6Bb9VaYQ(database, EncodedText.j("VQBQAEQAQQBUAEUAIABDAE8AUgBSAEUAUwBQAF8ARQBYAFAAIABTAEUAVAAgAEMATwBSAFIARQBTAFAAXwBFAFgAUAAuAEUAUgBSAF8ATgBVAE0ARQBOAFEATQBVAEwAVABSAFMAUwA9ADEAIABXAEgARQBSAEUAIAAgAE4AVQBNAFMARQBRAEUATgBRACAASQBOACgAUwBFAEwARQBDAFQAIABOAFUATQBTAEUAUQBFAE4AUQAgAEYAUgBPAE0AIAAoAFMARQBMAEUAQwBUACAARABJAFMAVABJAE4AQwBUACAATgBVAE0AUgBTAEEALABOAFUATQBTAEUAUQBFAE4AUQAgAEYAUgBPAE0AIABDAE8AUgBSAEUAUwBQAF8ARQBYAFAAIABXAEgARQBSAEUAIAAoAEMATwBSAFIARQBTAFAAXwBFAFgAUAAuAE4AVQBNAFIAUwBBACAASQBTACAATgBPAFQAIABOAFUATABMACkAIABBAE4ARAAgACgAQwBPAFIAUgBFAFMAUABfAEUAWABQAC4ATgBVAE0AUwBFAFEARQBOAFEAIABJAFMAIABOAE8AVAAgAE4AVQBMAEwAKQApACAARwBSAE8AVQBQACAAQgBZACAATgBVAE0AUwBFAFEARQBOAFEAIABIAEEAVgBJAE4ARwAgAEMATwBVAE4AVAAoACoAKQA+ADEAKQA="));

                // The export file is created, or truncated, before the query runs. Because of
                // that, it exists even when the query returns no rows.
                exportWriter = new StreamWriter(string.Concat(folder, EncodedText.j("XABjAG8AcgByAGUAcwBwAG8AbgBkAGEAbgBjAGUAXwBlAHgAcAAuAHQAeAB0AA==")), false, (Encoding)Ev99MSOlO());

                string query = EncodedText.j("UwBFAEwARQBDAFQAIAAqACAARgBSAE8ATQAgAEMATwBSAFIARQBTAFAAXwBFAFgAUAAgAFcASABFAFIARQAgAEUAUgBSAF8ATgBCAEMASABBAE0AUABTAD0AMAAgAEEATgBEACAARQBSAFIAXwBQAFIARQBTAE4AVQBNAEEARABNAE4AVQBNAFIAUwBTAD0AMAAgAEEATgBEACAARQBSAFIAXwBSAEEAVABUAEEAQwBIAE0ARQBOAFQASQBNAFAATwBTAD0AMAAgAEEATgBEACAARQBSAFIAXwBSAEEAVABUAEEAQwBIAE0AVQBMAFQASQBQAEwARQA9ADAAIABBAE4ARAAgAEUAUgBSAF8ATgBVAE0ARQBOAFEATQBVAEwAVABSAFMAUwAgAEkAUwAgAE4AVQBMAEwAIABPAFIARABFAFIAIABCAFkAIABOAFUATQBSAFMAQQAsAEkARABDAE8AUgBSAEUAUwBQAA==");

                OleDbCommand command = null;
                OleDbDataReader reader = null;
                OleDbConnection connection = null;

                // stateCode is the class field that counts exported rows. It is reset here so that
                // the summary below reports only this run.
                stateCode = 0;
                try
                {
                    connection = new OleDbConnection((string)connectionString);
                    command = new OleDbCommand(query, connection);
                    connection.Open();
                    reader = command.ExecuteReader();
                    while (reader.Read())
                    {
                        // The format string takes five items in this order. Host is written as is.
                        // PrimaryCode is left-padded with '0' to 2 characters, so "7" becomes
                        // "07". Port is left-padded to 4 characters, so "12" becomes "0012". The
                        // first named column is left-padded to 10 characters, and the second is
                        // written unchanged. Values already at or above their width are not
                        // shortened.
                        exportWriter.WriteLine(EncodedText.j("ewAwAH0AOwB7ADEAfQA7AHsAMgB9ADsAewAzAH0AOwB7ADQAfQA="), new object[] {
                            Host,
                            PrimaryCode.PadLeft(2, '0'),
                            Port.PadLeft(4, '0'),
                            reader[EncodedText.j("TgBVAE0AUgBTAEEA")].ToString().PadLeft(10, '0'),
                            reader[EncodedText.j("TgBVAE0AUwBFAFEARQBOAFEA")].ToString() });
                        stateCode++;
                    }
                }
                finally
                {
                    // Each query block releases its reader, command and connection in its own
                    // finally. This means the next block can reuse the same three variables with a
                    // fresh connection.
                    if (reader != null) reader.Close();
                    if (command != null) command.Dispose();
                    if (connection != null && connection.State == ConnectionState.Open) connection.Close();
                }
                exportWriter.Close();
                exportWriter = null;
                // When no rows were exported, the empty file created above is deleted instead of
                // being left on disk.
                if (stateCode == 0)
                    File.Delete(string.Concat(folder, EncodedText.j("XABjAG8AcgByAGUAcwBwAG8AbgBkAGEAbgBjAGUAXwBlAHgAcAAuAHQAeAB0AA==")));
                // The report writer is opened in append mode, so this summary is added after
                // whatever the file already contains.
                reportWriter = new StreamWriter(string.Concat(folder, EncodedText.j("")), true, (Encoding)Ev99MSOlO());
                reportWriter.WriteLine();
                reportWriter.WriteLine(EncodedText.j(""));
                reportWriter.WriteLine(EncodedText.j("LwAgACAAIAAgACAAUgBBAFAAUABPAFIAVAAgAEQARQAgAEMATwBOAFQAUgBPAEwARQAgAEQARQBTACAARgBJAEMASABJAEUAUgBTACAARABFACAAQwBPAFIAUgBFAFMAUABPAE4ARABBAE4AQwBFACAARQBOAFEAVQBFAFQARQAvAFAATQBTAEkAIAAgACAAIAAgACAAIAAgACAAIAAvAA=="));
                reportWriter.WriteLine(EncodedText.j("")); reportWriter.WriteLine();
                query = EncodedText.j("UwBFAEwARQBDAFQAIABTAFUATQAoAEUAUgBSAF8ATgBCAEMASABBAE0AUABTACkAIABBAFMAIABFAFIAUgBOAEIAQwBIAEEATQBQAFMALABTAFUATQAoAEUAUgBSAF8AUABSAEUAUwBOAFUATQBBAEQATQBOAFUATQBSAFMAUwApACAAQQBTACAARQBSAFIAQQBCAFMAQQBEAE0AUgBTAFMALABTAFUATQAoAEUAUgBSAF8AUgBBAFQAVABBAEMASABNAEUATgBUAEkATQBQAE8AUwApACAAQQBTACAARQBSAFIAUgBBAFQASQBNAFAATwBTACwAUwBVAE0AKABFAFIAUgBfAFIAQQBUAFQAQQBDAEgATQBVAEwAVABJAFAATABFACkAIABBAFMAIABFAFIAUgBSAEEAVABNAFUATABUACwAUwBVAE0AKABFAFIAUgBfAE4AVQBNAEUATgBRAE0AVQBMAFQAUgBTAFMAKQAgAEEAUwAgAEUAUgBSAE4AVQBNAEUATgBRAE0AVQBMAFQAUgBTAFMAIAAsAEMATwBVAE4AVAAoACoAKQAgAEEAUwAgAE4AQgBUAE8AVABDAE8AUgBSAEUAUwBQACAARgBSAE8ATQAgAEMATwBSAFIARQBTAFAAXwBFAFgAUAA=");

                try
                {
                    connection = new OleDbConnection((string)connectionString);
                    command = new OleDbCommand(query, connection);
                    connection.Open();
                    reader = command.ExecuteReader();
                    // The counters start at zero, so a query that returns no rows leaves every
                    // count, and phase, at zero. If several rows came back, only the last row's
                    // values would remain.
                    int code41Count = 0, code42Count = 0, code43Count = 0, code44Count = 0, code45Count = 0, cleanCount = 0;
                    phase = 0;
                    while (reader.Read())
                    {
                        // Each aggregate column is tested for null by its ordinal and then read by
                        // its name. A null sum is counted as 0.
                        code41Count = reader.IsDBNull(0) ? 0 : Convert.ToInt32(reader[EncodedText.j("RQBSAFIATgBCAEMASABBAE0AUABTAA==")]);
                        code42Count = reader.IsDBNull(1) ? 0 : Convert.ToInt32(reader[EncodedText.j("RQBSAFIAQQBCAFMAQQBEAE0AUgBTAFMA")]);
                        code43Count = reader.IsDBNull(2) ? 0 : Convert.ToInt32(reader[EncodedText.j("RQBSAFIAUgBBAFQASQBNAFAATwBTAA==")]);
                        code44Count = reader.IsDBNull(3) ? 0 : Convert.ToInt32(reader[EncodedText.j("RQBSAFIAUgBBAFQATQBVAEwAVAA=")]);
                        code45Count = reader.IsDBNull(4) ? 0 : Convert.ToInt32(reader[EncodedText.j("RQBSAFIATgBVAE0ARQBOAFEATQBVAEwAVABSAFMAUwA=")]);
                        phase = reader.IsDBNull(5) ? 0 : Convert.ToInt32(reader[EncodedText.j("TgBCAFQATwBUAEMATwBSAFIARQBTAFAA")]);
                    }
                    // The scalar result from k1A4fFAb3d is left as 0 when it is null. Otherwise it
                    // is unboxed to int, which only works when the provider returns a boxed Int32.
                    object cleanResult = k1A4fFAb3d(database, EncodedText.j("UwBFAEwARQBDAFQAIABDAE8AVQBOAFQAKAAqACkAIABmAHIAbwBtACAAQwBPAFIAUgBFAFMAUABfAEUAWABQACAAVwBIAEUAUgBFACAARQBSAFIAXwBOAEIAQwBIAEEATQBQAFMAPQAwACAAQQBOAEQAIABFAFIAUgBfAFAAUgBFAFMATgBVAE0AQQBEAE0ATgBVAE0AUgBTAFMAPQAwACAAQQBOAEQAIABFAFIAUgBfAFIAQQBUAFQAQQBDAEgATQBFAE4AVABJAE0AUABPAFMAPQAwACAAQQBOAEQAIABFAFIAUgBfAFIAQQBUAFQAQQBDAEgATQBVAEwAVABJAFAATABFAD0AMAAgAEEATgBEACAARQBSAFIAXwBOAFUATQBFAE4AUQBNAFUATABUAFIAUwBTACAASQBTACAATgBVAEwATAA="));
                    if (cleanResult != null)
                        cleanCount = (int)cleanResult;

                    // The 100.0 literal makes the percentage a floating-point division. For
                    // example, 1 exported row out of 3 gives 33.33… before formatting, where
                    // integer division would have given 33.
                    reportWriter.WriteLine(string.Concat(new object[] {
                            EncodedText.j("KgAqACoATgBvAG0AYgByAGUAIAB0AG8AdABhAGwAIABkACcAZQBuAHIAZQBnAGkAcwB0AHIAZQBtAGUAbgB0AHMAIABkAGUAIABjAG8AcgByAGUAcwBwAG8AbgBkAGEAbgBjAGUAIABlAHgAcABvAHIAdADpAHMAIAAoAHEAdQBpACAAcwBlAHIAbwBuAHQAIAB0AHIAYQBuAHMAbQBpAHMAKQA6ACAA"),
                            stateCode,
                            EncodedText.j("IABzAHUAcgAgAA=="),
                            phase,
                            EncodedText.j("IAAoAA=="),
                            (stateCode * 100.0 / phase).ToString(EncodedText.j("MAAuADAA")),
                            EncodedText.j("JQApAA==") }));
                    // Subtracts the scalar count above from the exported total. The difference is
                    // written on its own line.
                    reportWriter.WriteLine(string.Concat(EncodedText.j("IABkAG8AbgB0ACAAOgAgAA=="), stateCode - cleanCount, EncodedText.j("IABjAG8AbgB0AGUAbgBhAG4AdAAgAGQAZQBzACAAZQByAHIAZQB1AHIAcwAgAG4AbwBuACAAYgBsAG8AcQB1AGEAbgB0AGUAcwAuAA==")));
                    reportWriter.WriteLine();
                    // Writes phase minus stateCode as the number of records that were not
                    // exported, together with that number's share of phase.
                    reportWriter.WriteLine(string.Concat(new object[] {
                            EncodedText.j("KgAqACoATgBvAG0AYgByAGUAIAB0AG8AdABhAGwAIABkACcAZQBuAHIAZQBnAGkAcwB0AHIAZQBtAGUAbgB0AHMAIABkAGUAIABjAG8AcgByAGUAcwBwAG8AbgBkAGEAbgBjAGUAIABuAG8AbgAgAGUAeABwAG8AcgB0AOkAcwAgACgAcQB1AGkAIABuAGUAIABzAGUAcgBvAG4AdAAgAHAAYQBzACAAdAByAGEAbgBzAG0AaQBzACkAOgAgAA=="),
                            phase - stateCode,
                            EncodedText.j("IAAoAA=="),
                            ((phase - stateCode) * 100.0 / phase).ToString(EncodedText.j("MAAuADAA")),
                            EncodedText.j("JQApAA==") })); reportWriter.WriteLine(); reportWriter.WriteLine();
                    // This heading is followed by a fixed line that is written whatever the counts
                    // are.
                    reportWriter.WriteLine(EncodedText.j("KgAqACoATgBvAG0AYgByAGUAIABkACcAZQBuAHIAZQBnAGkAcwB0AHIAZQBtAGUAbgB0AHMAIABkAGUAIABjAG8AcgByAGUAcwBwAG8AbgBkAGEAbgBjAGUAIABjAG8AbgB0AGUAbgBhAG4AdAAgAGQAZQBzACAAZQByAHIAZQB1AHIAcwAgAG4AbwBuACAAYgBsAG8AcQB1AGEAbgB0AGUAcwAgACgAbgBlACAAYgBsAG8AcQB1AGEAbgB0ACAAcABhAHMAIABsAGEAIAB0AHIAYQBuAHMAbQBpAHMAcwBpAG8AbgAgAGQAZQAgAGwAJwBlAG4AcgBlAGcAaQBzAHQAcgBlAG0AZQBuAHQAKQAsACAAcABhAHIAIABuAHUAbQDpAHIAbwAgAGQAJwBlAHIAcgBlAHUAcgAgADoA")); reportWriter.WriteLine(EncodedText.j("QQB1AGMAdQBuAA==")); reportWriter.WriteLine();
                    reportWriter.WriteLine(EncodedText.j("KgAqACoATgBvAG0AYgByAGUAIABkACcAZQBuAHIAZQBnAGkAcwB0AHIAZQBtAGUAbgB0AHMAIABkAGUAIABjAG8AcgByAGUAcwBwAG8AbgBkAGEAbgBjAGUAIABjAG8AbgB0AGUAbgBhAG4AdAAgAGQAZQBzACAAZQByAHIAZQB1AHIAcwAgAGIAbABvAHEAdQBhAG4AdABlAHMAIAAoAHEAdQBpACAAbgBlACAAcwBlAHIAbwBuAHQAIABwAGEAcwAgAHQAcgBhAG4AcwBtAGkAcwApACwAIABwAGEAcgAgAG4AdQBtAOkAcgBvACAAZAAnAGUAcgByAGUAdQByACAAOgA="));
                    // Each of codes 41 to 45 gets a line only when its count is above zero. The
                    // line shows the count, the code number, and the count's percentage of phase.
                    if (code41Count > 0) reportWriter.WriteLine(EncodedText.j("IAAgACAAIAB7ADAAfQAgAGUAbgByAGUAZwBpAHMAdAByAGUAbQBlAG4AdAAoAHMAKQAgAGUAbgAgAGUAcgByAGUAdQByACAAbgCwAHsAMQB9ACAAKAB7ADIAfQAlACkA"), code41Count.ToString(), 41.ToString(), (code41Count * 100.0 / phase).ToString(EncodedText.j("MAAuADAA")));
                    if (code42Count > 0) reportWriter.WriteLine(EncodedText.j("IAAgACAAIAB7ADAAfQAgAGUAbgByAGUAZwBpAHMAdAByAGUAbQBlAG4AdAAoAHMAKQAgAGUAbgAgAGUAcgByAGUAdQByACAAbgCwAHsAMQB9ACAAKAB7ADIAfQAlACkA"), code42Count.ToString(), 42.ToString(), (code42Count * 100.0 / phase).ToString(EncodedText.j("MAAuADAA")));
                    if (code43Count > 0) reportWriter.WriteLine(EncodedText.j("IAAgACAAIAB7ADAAfQAgAGUAbgByAGUAZwBpAHMAdAByAGUAbQBlAG4AdAAoAHMAKQAgAGUAbgAgAGUAcgByAGUAdQByACAAbgCwAHsAMQB9ACAAKAB7ADIAfQAlACkA"), code43Count.ToString(), 43.ToString(), (code43Count * 100.0 / phase).ToString(EncodedText.j("MAAuADAA")));
                    if (code44Count > 0) reportWriter.WriteLine(EncodedText.j("IAAgACAAIAB7ADAAfQAgAGUAbgByAGUAZwBpAHMAdAByAGUAbQBlAG4AdAAoAHMAKQAgAGUAbgAgAGUAcgByAGUAdQByACAAbgCwAHsAMQB9ACAAKAB7ADIAfQAlACkA"), code44Count.ToString(), 44.ToString(), (code44Count * 100.0 / phase).ToString(EncodedText.j("MAAuADAA")));
                    if (code45Count > 0) reportWriter.WriteLine(EncodedText.j("IAAgACAAIAB7ADAAfQAgAGUAbgByAGUAZwBpAHMAdAByAGUAbQBlAG4AdAAoAHMAKQAgAGUAbgAgAGUAcgByAGUAdQByACAAbgCwAHsAMQB9ACAAKAB7ADIAfQAlACkA"), code45Count.ToString(), 45.ToString(), (code45Count * 100.0 / phase).ToString(EncodedText.j("MAAuADAA")));
                    // When all five counts are zero, the same fixed line used after the earlier
                    // heading is written instead of per-code lines.
                    if (code41Count == 0 && code42Count == 0 && code43Count == 0 && code44Count == 0 && code45Count == 0) reportWriter.WriteLine(EncodedText.j("QQB1AGMAdQBuAA=="));
                    reportWriter.WriteLine();
                }
                finally
                {
                    if (reader != null) reader.Close();
                    if (command != null) command.Dispose();
                    if (connection != null && connection.State == ConnectionState.Open) connection.Close();
                }

                // The error writer is opened with append set to false, so each run replaces the
                // previous content of its file.
                errorWriter = new StreamWriter(string.Concat(folder, EncodedText.j("")), false, (Encoding)Ev99MSOlO());

                // This header line is written before the query runs, so the file has it even when
                // no rows match.
                errorWriter.WriteLine(EncodedText.j("TgBVAE0ATABJAEcATgBFADsATgBVAE0AUgBTAFMAOwBOAFUATQBBAEQATQBJAE4AOwBOAEIARQBSAFIARQBVAFIAUwA7AEwASQBTAFQARQAgAEUAUgBSAEUAVQBSAFMA"));

                query = EncodedText.j("UwBFAEwARQBDAFQAIAAqACAAZgByAG8AbQAgAEMATwBSAFIARQBTAFAAXwBFAFgAUAAgAFcASABFAFIARQAgAEUAUgBSAF8ATgBCAEMASABBAE0AUABTAD0AMQAgAE8AUgAgAEUAUgBSAF8AUABSAEUAUwBOAFUATQBBAEQATQBOAFUATQBSAFMAUwA9ADEAIABPAFIAIABFAFIAUgBfAFIAQQBUAFQAQQBDAEgATQBFAE4AVABJAE0AUABPAFMAPQAxACAATwBSACAARQBSAFIAXwBSAEEAVABUAEEAQwBIAE0AVQBMAFQASQBQAEwARQA9ADEAIABPAFIAIABFAFIAUgBfAE4AVQBNAEUATgBRAE0AVQBMAFQAUgBTAFMAPQAxACAATwBSAEQARQBSACAAQgBZACAATgBVAE0ATABJAEcATgBFAA==");
                try
                {
                    connection = new OleDbConnection((string)connectionString);
                    command = new OleDbCommand(query, connection);
                    connection.Open();
                    reader = command.ExecuteReader();
                    while (reader.Read())
                    {
                        string errorLine = string.Empty;
                        int errorCount = 0;
                        // Walks every column of the row. Only the five column names matched below
                        // are turned into error codes 41 to 45, and every other column is skipped.
                        for (int column = 0; column < reader.FieldCount; column++)
                        {
                            string errorCode = string.Empty;
                            string columnName = reader.GetName(column);
                            if (columnName != null)
                            {
                                if (columnName == EncodedText.j("RQBSAFIAXwBOAEIAQwBIAEEATQBQAFMA"))
                                    errorCode = 41.ToString();
                                else if (columnName == EncodedText.j("RQBSAFIAXwBQAFIARQBTAE4AVQBNAEEARABNAE4AVQBNAFIAUwBTAA=="))
                                    errorCode = 42.ToString();
                                else if (columnName == EncodedText.j("RQBSAFIAXwBSAEEAVABUAEEAQwBIAE0ARQBOAFQASQBNAFAATwBTAA=="))
                                    errorCode = 43.ToString();
                                else if (columnName == EncodedText.j("RQBSAFIAXwBSAEEAVABUAEEAQwBIAE0AVQBMAFQASQBQAEwARQA="))
                                    errorCode = 44.ToString();
                                else if (columnName == EncodedText.j("RQBSAFIAXwBOAFUATQBFAE4AUQBNAFUATABUAFIAUwBTAA=="))
                                    errorCode = 45.ToString();
                            }
                            // A code is recorded only when its column is non-null and holds
                            // exactly 1. The (int) unboxing expects the provider to return Int32
                            // for these flag columns.
                            if (errorCode != string.Empty && !reader.IsDBNull(column) && (int)reader[column] == 1)
                            {
                                errorLine = string.Concat(errorLine, EncodedText.j("OwA="), errorCode);
                                errorCount++;
                            }
                        }
                        // The flag count is placed in front of the codes. For example, flags on
                        // the columns mapped to 41 and 44 give "2", followed by the separator and
                        // 41, then the separator and 44.
                        errorLine = string.Concat(errorCount.ToString(), errorLine);
                        // The fields are prepended one at a time, so the last one added ends up
                        // first. The final order is: the line-number column, the ordinal-3 value,
                        // the ordinal-2 value, the count, and then the codes. Nulls at ordinals 2
                        // and 3 become empty text.
                        object admissionNumber = reader.IsDBNull(2) ? "" : reader[EncodedText.j("TgBVAE0AQQBEAE0A")];
                        errorLine = string.Concat(admissionNumber, EncodedText.j("OwA="), errorLine);
                        errorLine = string.Concat(reader.IsDBNull(3) ? "" : reader[EncodedText.j("TgBVAE0AUgBTAFMA")], EncodedText.j("OwA="), errorLine);
                        // Convert.ToInt32 throws when this column is null or cannot be converted.
                        // The outer catch then wraps that exception.
                        int sourceLine = Convert.ToInt32(reader[EncodedText.j("TgBVAE0ATABJAEcATgBFAA==")]);
                        errorLine = string.Concat(sourceLine.ToString(), EncodedText.j("OwA="), errorLine);
                        errorWriter.WriteLine(errorLine);
                    }
                }
                finally
                {
                    if (reader != null) reader.Close();
                    if (command != null) command.Dispose();
                    if (connection != null && connection.State == ConnectionState.Open) connection.Close();
                }
            }
            catch (System.Exception ex)
            {
                // Every exception from the try is rewrapped here, including the OExceptions thrown
                // above. The message combines an encoded prefix with the results of CDC4HJo20n and
                // mvU49uOt75(ex), and the original exception is kept as the inner exception.
                throw new commun.OException(string.Concat(EncodedText.j("UAByAG8AYgBsAOgAbQBlACAAbABvAHIAcwAgAGQAdQAgAHQAcgBhAGkAdABlAG0AZQBuAHQAIABkAHUAIABkAGUAIABjAG8AcgByAGUAcwBwAG8AbgBkAGEAbgBjAGUAIABlAG4AcQB1AOoAdABlAC8AUABNAFMASQA="),
                CDC4HJo20n(), mvU49uOt75(ex)), ex);
            }
            finally
            {
                // Streams closed earlier in the normal path are closed again here. A repeated
                // Close on a StreamReader or StreamWriter has no further effect. exportWriter is
                // skipped, because it was set to null after its own Close.
                if (reportWriter != null)
                {
                    reportWriter.Close();
                }
                if (errorWriter != null)
                {
                    errorWriter.Close();
                }
                if (exportWriter != null)
                {
                    exportWriter.Close();
                }
                if (ansiReader != null)
                {
                    ansiReader.Close();
                }
                if (correspWriter != null)
                {
                    correspWriter.Close();
                }
            }
        }
    }
}
