/*
 * Runs one export pass over a semicolon-split text file and a database. ConvertToAnsi produces a
 * file that is read back line by line. Each non-empty line is rewritten into an import file with
 * two flag fields and its physical line number. ImportFile bulk-loads that file, and then fixed
 * SQL statements run in the order written. Three OleDb queries follow: the first writes an export
 * file, the second feeds a summary appended to a report, and the third writes one line per flagged
 * row to an error list. Counters pass through instance fields (errorState, argCount, cachedValue,
 * dispatchCode, stepCounter) that later steps read, so the step order matters. Any failure is
 * rethrown as a commun.OException, and a final block closes every stream still open.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Text;

namespace App.Versioning
{
    internal partial class CorrespondenceExporter
    {
        /// <summary>
        /// The NoInlining attribute keeps the JIT from inlining this method, so it always runs as
        /// its own frame.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ExportCorrespondence(string argument)
        {
            // The five streams are declared outside the try so the outer finally can close
            // whichever were opened before a failure. Each one stays null until its file is
            // opened.
            StreamWriter reportWriter = null;
            StreamWriter errorWriter = null;
            StreamWriter exportWriter = null;
            StreamReader sourceReader = null;
            StreamWriter importWriter = null;
            try
            {
                try
                {
                    // The configured work directory is the base for every file path below. Paths
                    // are built by plain concatenation, so no separator is inserted between the
                    // directory and the appended text.
                    string workDirectory = (string)GetWorkDirectory(GetConfiguration());
                    QUATEVIA.API.PP.UTILS.Any2ansi converter = new QUATEVIA.API.PP.UTILS.Any2ansi();
                    // The database handle built from connectionString serves ExecuteSql,
                    // ImportFile and ExecuteScalar. The OleDb queries further down open their own
                    // connections from the same string.
                    QUATEVIA.API.PP.UTILS.BD.AccesBD database = new QUATEVIA.API.PP.UTILS.BD.AccesBD((string)connectionString);
                    // These two fixed statements run before any file is read. Their database work
                    // is therefore already done even if the conversion below fails.
                    ExecuteSql(database, EncodedText.k("RABSAE8AUAAgAFQAQQBCAEwARQAgAEMATwBSAFIARQBTAFAAXwBFAFgAUAA="));
                    ExecuteSql(database, EncodedText.k("QwBSAEUAQQBUAEUAIABUAEEAQgBMAEUAIABDAE8AUgBSAEUAUwBQAF8ARQBYAFAAIAAoAEkARABDAE8AUgBSAEUAUwBQACAAQwBPAFUATgBUAEUAUgAsAE4AVQBNAEwASQBHAE4ARQAgAEkATgBUAEUARwBFAFIALABOAFUATQBBAEQATQAgAFQARQBYAFQAKAAyADAAKQAsAE4AVQBNAFIAUwBTACAAVABFAFgAVAAoADIAMAApACwATgBVAE0AUgBTAEEAIABMAE8ATgBHACwATgBVAE0AUwBFAFEARQBOAFEAIABUAEUAWABUACgAMgAwACkALABFAFIAUgBfAE4AQgBDAEgAQQBNAFAAUwAgAEkATgBUAEUARwBFAFIALABFAFIAUgBfAFAAUgBFAFMATgBVAE0AQQBEAE0ATgBVAE0AUgBTAFMAIABJAE4AVABFAEcARQBSACwARQBSAFIAXwBSAEEAVABUAEEAQwBIAE0ARQBOAFQASQBNAFAATwBTACAASQBOAFQARQBHAEUAUgAsAEUAUgBSAF8AUgBBAFQAVABBAEMASABNAFUATABUAEkAUABMAEUAIABJAE4AVABFAEcARQBSACwARQBSAFIAXwBOAFUATQBFAE4AUQBNAFUATABUAFIAUwBTACAASQBOAFQARQBHAEUAUgApAA=="));
                    WriteDetailReport();
                    // The three counters start at zero and are filled by ConvertToAnsi through
                    // ref. They are only compared with each other, never reported.
                    long totalCount = 0L;
                    long secondCount = 0L;
                    long firstCount = 0L;
                    // ConvertToAnsi reads from Label and targets the same path that the
                    // StreamReader below opens. Any non-zero return aborts with an OException
                    // ending in Label. The 0 and 150 arguments are passed as they stand.
                    if (ConvertToAnsi(converter, Label, workDirectory + EncodedText.k("XABjAG8AcgByAGUAcwBwAG8AbgBkAGEAbgBjAGUAXwBhAG4AcwBpAC4AdAB4AHQA"), workDirectory + EncodedText.k(""), true, 0, 150, ref totalCount, ref firstCount, ref secondCount) != 0)
                    {
                        throw new commun.OException(EncodedText.k("IABQAHIAbwBiAGwA6ABtAGUAIABkAGUAIABsAGUAYwB0AHUAcgBlACAAZAB1ACAAZgBpAGMAaABpAGUAcgAgAGQAZQAgAGMAbwByAHIAZQBzAHAAbwBuAGQAYQBuAGMAZQAgADoAIAA=") + Label);
                    }
                    // A second abort, with the same message, happens when secondCount plus
                    // firstCount equals totalCount. For example, a total of 10 with counts 4 and 6
                    // stops here, while 4 and 5 carries on.
                    if (secondCount + firstCount == totalCount)
                    {
                        throw new commun.OException(EncodedText.k("IABQAHIAbwBiAGwA6ABtAGUAIABkAGUAIABsAGUAYwB0AHUAcgBlACAAZAB1ACAAZgBpAGMAaABpAGUAcgAgAGQAZQAgAGMAbwByAHIAZQBzAHAAbwBuAGQAYQBuAGMAZQAgADoAIAA=") + Label);
                    }
                    // Both files use Encoding.Default, so the reader and the writer agree on one
                    // encoding. Because append is false, importWriter replaces any earlier import
                    // file.
                    sourceReader = new StreamReader(workDirectory + EncodedText.k("XABjAG8AcgByAGUAcwBwAG8AbgBkAGEAbgBjAGUAXwBhAG4AcwBpAC4AdAB4AHQA"), Encoding.Default);
                    importWriter = new StreamWriter(workDirectory + EncodedText.k("XABjAG8AcgByAGUAcwBwAG8AbgBkAGEAbgBjAGUALgB0AHgAdAA="), false, Encoding.Default);
                    // errorState and argCount are instance fields reset here. When the loop ends,
                    // errorState is null, because the loop exits on a null ReadLine. argCount then
                    // holds the field count of the last non-empty line.
                    errorState = string.Empty;
                    argCount = 0;
                    // lineNumber counts every physical line, blank ones included, so the number
                    // appended to a record is its real position in the file. For example, with a
                    // blank second line, the third line is tagged 3.
                    int lineNumber = 0;
                    string line;
                    // The chained assignment puts the raw line in both errorState and line.
                    // errorState is then extended into the output record, while line keeps the
                    // original for the empty check.
                    while ((errorState = line = sourceReader.ReadLine()) != null)
                    {
                        lineNumber++;
                        if (line.Length != 0)
                        {
                            // SplitText splits on ';'. The result is stored in the cachedValue
                            // field and read back as object[]. The fields come from the original
                            // line, so the checks below never see padding.
                            cachedValue = SplitText(errorState, new char[] { ';' });
                            object[] fields = (object[])cachedValue;
                            argCount = fields.Length;
                            // Each record gets a first flag. Short lines are padded and long lines
                            // are cut to their first three fields, and both get the same flag
                            // text. Lines with exactly three fields keep their text and get a
                            // different flag text.
                            if (argCount < 3)
                            {
                                // PadRight pads to a total width of 3 - argCount. With argCount 1
                                // the separator text is padded to two characters, and with
                                // argCount 2 to one. PadRight never shortens, so a text already
                                // that long stays unchanged.
                                errorState = string.Concat(errorState, EncodedText.k("OwA=").PadRight(3 - argCount, ';'));
                                errorState = string.Concat(errorState, EncodedText.k("OwA="));
                                errorState = string.Concat(errorState, EncodedText.k("MQA="));
                            }
                            else if (argCount > 3)
                            {
                                // Only fields 0 to 2 are kept, joined with the separator, and the
                                // rest of the line is dropped from the record. argCount still
                                // holds the original count.
                                string firstFields = string.Empty;
                                for (int index = 0; index < 2; index++)
                                {
                                    firstFields = string.Concat(firstFields, fields[index], EncodedText.k("OwA="));
                                }
                                firstFields = string.Concat(firstFields, fields[2]);
                                errorState = firstFields;
                                errorState = string.Concat(errorState, EncodedText.k("OwA="));
                                errorState = string.Concat(errorState, EncodedText.k("MQA="));
                            }
                            else
                            {
                                errorState = string.Concat(errorState, EncodedText.k("OwA="));
                                errorState = string.Concat(errorState, EncodedText.k("MAA="));
                            }
                            // A second flag follows. It is the three-field text when the first
                            // field is non-empty, or else when the second one is. It is the
                            // padded-line text only when both of the first two fields are empty.
                            if (argCount >= 1)
                            {
                                // StringNotEquals compares against the literal empty string. A
                                // line with at least two fields and an empty first field falls
                                // through to the second-field test.
                                if (StringNotEquals(fields[0], ""))
                                {
                                    errorState = string.Concat(errorState, EncodedText.k("OwA="));
                                    errorState = string.Concat(errorState, EncodedText.k("MAA="));
                                }
                                else if (argCount >= 2)
                                {
                                    if (StringNotEquals(fields[1], ""))
                                    {
                                        errorState = string.Concat(errorState, EncodedText.k("OwA="));
                                        errorState = string.Concat(errorState, EncodedText.k("MAA="));
                                    }
                                    else
                                    {
                                        errorState = string.Concat(errorState, EncodedText.k("OwA="));
                                        errorState = string.Concat(errorState, EncodedText.k("MQA="));
                                    }
                                }
                                else
                                {
                                    errorState = string.Concat(errorState, EncodedText.k("OwA="));
                                }
                            }
                            else
                            {
                                errorState = string.Concat(errorState, EncodedText.k("OwA="));
                            }
                            // The physical line number is appended last, so every import line ends
                            // with its position in the source file.
                            errorState = string.Concat(errorState, EncodedText.k("OwA="), lineNumber.ToString());
                            importWriter.WriteLine(errorState);
                        }
                    }
                    // Both files are closed before ImportFile so the import sees fully flushed
                    // data. They are not set to null, so the outer finally closes them again,
                    // which StreamReader and StreamWriter treat as a no-op.
                    importWriter.Close();
                    sourceReader.Close();
                    // ImportFile loads the normalized file with 1 as its last argument. A false
                    // result aborts with an OException whose message ends with Label.
                    if (!ImportFile(database, workDirectory + EncodedText.k("XABjAG8AcgByAGUAcwBwAG8AbgBkAGEAbgBjAGUALgB0AHgAdAA="), EncodedText.k("QwBPAFIAUgBFAFMAUABfAEkATQBQAA=="), 1))
                    {
                        throw new commun.OException(EncodedText.k("UAByAG8AYgBsAOgAbQBlACAAbABvAHIAcwAgAGQAZQAgAGwAJwBpAG0AcABvAHIAdABhAHQAaQBvAG4AIABkAGEAbgBzACAAbABhACAAYgBhAHMAZQAgAGQAdQAgAGYAaQBjAGgAaQBlAHIAcwAgAGQAZQAgAGMAbwByAHIAZQBzAHAAbwBuAGQAYQBuAGMAZQAgAA==") + Label);
                    }
                    // These statements run one after another on the shared handle, in the order
                    // written, before any query reads results. The SELECTs below see whatever
                    // state they leave in the database.
                    ExecuteSql(database, EncodedText.k("SQBOAFMARQBSAFQAIABJAE4AVABPACAAQwBPAFIAUgBFAFMAUABfAEUAWABQACAAUwBFAEwARQBDAFQAIABOAFUATQBMAEkARwBOAEUALABOAFUATQBBAEQATQAsAE4AVQBNAFIAUwBTACwATgBVAEwATAAgAEEAUwAgAE4AVQBNAFIAUwBBACwATgBVAE0AUwBFAFEARQBOAFEALABFAFIAUgBfAE4AQgBDAEgAQQBNAFAAUwAsAEUAUgBSAF8AUABSAEUAUwBOAFUATQBBAEQATQBOAFUATQBSAFMAUwAsAE4AVQBMAEwAIABBAFMAIABFAFIAUgBfAFIAQQBUAFQAQQBDAEgATQBFAE4AVABJAE0AUABPAFMALABOAFUATABMACAAQQBTACAARQBSAFIAXwBSAEEAVABUAEEAQwBIAE0AVQBMAFQASQBQAEwARQAsAE4AVQBMAEwAIABBAFMAIABFAFIAUgBfAE4AVQBNAEUATgBRAE0AVQBMAFQAUgBTAFMAIABGAFIATwBNACAAQwBPAFIAUgBFAFMAUABfAEkATQBQACAA"));
                    ExecuteSql(database, EncodedText.k("VQBQAEQAQQBUAEUAIABDAE8AUgBSAEUAUwBQAF8ARQBYAFAALABSAFMAQQBfAEEARABNACAAUwBFAFQAIABDAE8AUgBSAEUAUwBQAF8ARQBYAFAALgBOAFUATQBSAFMAQQA9AFIAUwBBAF8AQQBEAE0ALgBOAE8AUgBTAEEALABDAE8AUgBSAEUAUwBQAF8ARQBYAFAALgBFAFIAUgBfAFIAQQBUAFQAQQBDAEgATQBFAE4AVABJAE0AUABPAFMAPQAwACwAQwBPAFIAUgBFAFMAUABfAEUAWABQAC4ARQBSAFIAXwBSAEEAVABUAEEAQwBIAE0AVQBMAFQASQBQAEwARQA9ADAAIABXAEgARQBSAEUAIAAoAFQAUgBJAE0AKABSAFMAQQBfAEEARABNAC4ATgBPAFIAUwBTACkAPQBUAFIASQBNACgAQwBPAFIAUgBFAFMAUABfAEUAWABQAC4ATgBVAE0AUgBTAFMAKQApAA=="));
                    ExecuteSql(database, EncodedText.k("VQBQAEQAQQBUAEUAIABDAE8AUgBSAEUAUwBQAF8ARQBYAFAAIABTAEUAVAAgAEMATwBSAFIARQBTAFAAXwBFAFgAUAAuAEUAUgBSAF8AUgBBAFQAVABBAEMASABNAEUATgBUAEkATQBQAE8AUwA9ADEAIABXAEgARQBSAEUAIAAoAEMATwBSAFIARQBTAFAAXwBFAFgAUAAuAEUAUgBSAF8AUgBBAFQAVABBAEMASABNAEUATgBUAEkATQBQAE8AUwAgAEkAUwAgAE4AVQBMAEwAKQAgAEEATgBEACAASQBEAEMATwBSAFIARQBTAFAAIABJAE4AKABTAEUATABFAEMAVAAgAEkARABDAE8AUgBSAEUAUwBQACAARgBSAE8ATQAgAEMATwBSAFIARQBTAFAAXwBFAFgAUAAgAFMAIABMAEUARgBUACAASgBPAEkATgAgAFIAUwBBAF8AQQBEAE0AIABSACAATwBOACAAUwAuAE4AVQBNAEEARABNACAAPQAgAFIALgBBAEQATQBOAE8AUwBFAEoAIABXAEgARQBSAEUAIABSAC4AQQBEAE0ATgBPAFMARQBKACAASQBTACAATgBVAEwATAApAA=="));
                    ExecuteSql(database, EncodedText.k("VQBQAEQAQQBUAEUAIABDAE8AUgBSAEUAUwBQAF8ARQBYAFAAIABTAEUAVAAgAEMATwBSAFIARQBTAFAAXwBFAFgAUAAuAEUAUgBSAF8AUgBBAFQAVABBAEMASABNAFUATABUAEkAUABMAEUAPQAxACAAVwBIAEUAUgBFACAAKABDAE8AUgBSAEUAUwBQAF8ARQBYAFAALgBFAFIAUgBfAFIAQQBUAFQAQQBDAEgATQBFAE4AVABJAE0AUABPAFMAIABJAFMAIABOAFUATABMACkAIABBAE4ARAAgAEkARABDAE8AUgBSAEUAUwBQACAASQBOACgAUwBFAEwARQBDAFQAIABJAEQAQwBPAFIAUgBFAFMAUAAgAEYAUgBPAE0AIABDAE8AUgBSAEUAUwBQAF8ARQBYAFAAIABTACAASQBOAE4ARQBSACAASgBPAEkATgAgAFIAUwBBAF8AQQBEAE0AIABSACAATwBOACAAUwAuAE4AVQBNAEEARABNACAAPQAgAFIALgBBAEQATQBOAE8AUwBFAEoAIABHAFIATwBVAFAAIABCAFkAIABTAC4ASQBEAEMATwBSAFIARQBTAFAAIABIAEEAVgBJAE4ARwAgAEMATwBVAE4AVAAoACoAKQA+ADEAKQA="));
                    ExecuteSql(database, EncodedText.k("VQBQAEQAQQBUAEUAIABDAE8AUgBSAEUAUwBQAF8ARQBYAFAALABSAFMAQQBfAEEARABNACAAUwBFAFQAIABDAE8AUgBSAEUAUwBQAF8ARQBYAFAALgBOAFUATQBSAFMAQQA9AFIAUwBBAF8AQQBEAE0ALgBOAE8AUgBTAEEALABDAE8AUgBSAEUAUwBQAF8ARQBYAFAALgBOAFUATQBSAFMAUwA9AFIAUwBBAF8AQQBEAE0ALgBOAE8AUgBTAFMALABDAE8AUgBSAEUAUwBQAF8ARQBYAFAALgBFAFIAUgBfAFIAQQBUAFQAQQBDAEgATQBFAE4AVABJAE0AUABPAFMAPQAwACwAQwBPAFIAUgBFAFMAUABfAEUAWABQAC4ARQBSAFIAXwBSAEEAVABUAEEAQwBIAE0AVQBMAFQASQBQAEwARQA9ADAAIABXAEgARQBSAEUAIAAoAEMATwBSAFIARQBTAFAAXwBFAFgAUAAuAEUAUgBSAF8AUgBBAFQAVABBAEMASABNAEUATgBUAEkATQBQAE8AUwAgAEkAUwAgAE4AVQBMAEwAKQAgAEEATgBEACAAKABDAE8AUgBSAEUAUwBQAF8ARQBYAFAALgBFAFIAUgBfAFIAQQBUAFQAQQBDAEgATQBVAEwAVABJAFAATABFACAASQBTACAATgBVAEwATAApACAAQQBOAEQAIAAoAFQAUgBJAE0AKABSAFMAQQBfAEEARABNAC4AQQBEAE0ATgBPAFMARQBKACkAPQBUAFIASQBNACgAQwBPAFIAUgBFAFMAUABfAEUAWABQAC4ATgBVAE0AQQBEAE0AKQApAA=="));
                    ExecuteSql(database, EncodedText.k("VQBQAEQAQQBUAEUAIABDAE8AUgBSAEUAUwBQAF8ARQBYAFAAIABTAEUAVAAgAEMATwBSAFIARQBTAFAAXwBFAFgAUAAuAEUAUgBSAF8ATgBVAE0ARQBOAFEATQBVAEwAVABSAFMAUwA9ADEAIABXAEgARQBSAEUAIAAgAE4AVQBNAFMARQBRAEUATgBRACAASQBOACgAUwBFAEwARQBDAFQAIABOAFUATQBTAEUAUQBFAE4AUQAgAEYAUgBPAE0AIAAoAFMARQBMAEUAQwBUACAARABJAFMAVABJAE4AQwBUACAATgBVAE0AUgBTAEEALABOAFUATQBTAEUAUQBFAE4AUQAgAEYAUgBPAE0AIABDAE8AUgBSAEUAUwBQAF8ARQBYAFAAIABXAEgARQBSAEUAIAAoAEMATwBSAFIARQBTAFAAXwBFAFgAUAAuAE4AVQBNAFIAUwBBACAASQBTACAATgBPAFQAIABOAFUATABMACkAIABBAE4ARAAgACgAQwBPAFIAUgBFAFMAUABfAEUAWABQAC4ATgBVAE0AUwBFAFEARQBOAFEAIABJAFMAIABOAE8AVAAgAE4AVQBMAEwAKQApACAARwBSAE8AVQBQACAAQgBZACAATgBVAE0AUwBFAFEARQBOAFEAIABIAEEAVgBJAE4ARwAgAEMATwBVAE4AVAAoACoAKQA+ADEAKQA="));
                    // The export file is overwritten on each run. It is kept only if at least one
                    // row is written to it.
                    exportWriter = new StreamWriter(workDirectory + EncodedText.k("XABjAG8AcgByAGUAcwBwAG8AbgBkAGEAbgBjAGUAXwBlAHgAcAAuAHQAeAB0AA=="), false, Encoding.Default);
                    string query = EncodedText.k("UwBFAEwARQBDAFQAIAAqACAARgBSAE8ATQAgAEMATwBSAFIARQBTAFAAXwBFAFgAUAAgAFcASABFAFIARQAgAEUAUgBSAF8ATgBCAEMASABBAE0AUABTAD0AMAAgAEEATgBEACAARQBSAFIAXwBQAFIARQBTAE4AVQBNAEEARABNAE4AVQBNAFIAUwBTAD0AMAAgAEEATgBEACAARQBSAFIAXwBSAEEAVABUAEEAQwBIAE0ARQBOAFQASQBNAFAATwBTAD0AMAAgAEEATgBEACAARQBSAFIAXwBSAEEAVABUAEEAQwBIAE0AVQBMAFQASQBQAEwARQA9ADAAIABBAE4ARAAgAEUAUgBSAF8ATgBVAE0ARQBOAFEATQBVAEwAVABSAFMAUwAgAEkAUwAgAE4AVQBMAEwAIABPAFIARABFAFIAIABCAFkAIABOAFUATQBSAFMAQQAsAEkARABDAE8AUgBSAEUAUwBQAA==");
                    OleDbCommand command = null;
                    OleDbDataReader reader = null;
                    OleDbConnection connection = null;
                    // dispatchCode is an instance field counting exported rows. It is reset here
                    // and later decides whether the export file is deleted, and it feeds the
                    // report percentages.
                    dispatchCode = 0;
                    try
                    {
                        // This query opens a fresh OleDbConnection instead of using the database
                        // handle. The finally closes the reader, disposes the command and closes
                        // the connection, whether or not reading succeeds.
                        connection = new OleDbConnection((string)connectionString);
                        command = new OleDbCommand(query, connection);
                        connection.Open();
                        reader = command.ExecuteReader();
                        while (reader.Read())
                        {
                            // Each row becomes one formatted line from Major, Build padded to 2
                            // digits, Minor padded to 4, and two reader columns, the first padded
                            // to 10. For example, Build "7", Minor "12" and column value "345"
                            // become "07", "0012" and "0000000345". PadLeft never truncates, so
                            // longer values pass through whole.
                            exportWriter.WriteLine(EncodedText.k("ewAwAH0AOwB7ADEAfQA7AHsAMgB9ADsAewAzAH0AOwB7ADQAfQA="), new object[]
                            {
                                Major,
                                Build.PadLeft(2, '0'),
                                Minor.PadLeft(4, '0'),
                                reader[EncodedText.k("TgBVAE0AUgBTAEEA")].ToString().PadLeft(10, '0'),
                                reader[EncodedText.k("TgBVAE0AUwBFAFEARQBOAFEA")].ToString()
                            });
                            dispatchCode++;
                        }
                    }
                    finally
                    {
                        // The state check skips a connection that never opened. The reader,
                        // command and connection variables are reused by the two later blocks, so
                        // they still point at these closed objects until reassigned.
                        if (reader != null)
                        {
                            reader.Close();
                        }
                        if (command != null)
                        {
                            command.Dispose();
                        }
                        if (connection != null && connection.State == ConnectionState.Open)
                        {
                            connection.Close();
                        }
                    }
                    // Closing here and then setting the variable to null keeps the outer finally
                    // from closing it a second time.
                    exportWriter.Close();
                    exportWriter = null;
                    // With no exported rows, the empty export file is removed. The file's presence
                    // therefore means at least one line was written.
                    if (dispatchCode == 0)
                    {
                        File.Delete(workDirectory + EncodedText.k("XABjAG8AcgByAGUAcwBwAG8AbgBkAGEAbgBjAGUAXwBlAHgAcAAuAHQAeAB0AA=="));
                    }
                    // The report is opened with append true, so this section goes after anything
                    // already in that file.
                    reportWriter = new StreamWriter(workDirectory + EncodedText.k(""), true, Encoding.Default);
                    reportWriter.WriteLine();
                    reportWriter.WriteLine(EncodedText.k(""));
                    reportWriter.WriteLine(EncodedText.k("LwAgACAAIAAgACAAUgBBAFAAUABPAFIAVAAgAEQARQAgAEMATwBOAFQAUgBPAEwARQAgAEQARQBTACAARgBJAEMASABJAEUAUgBTACAARABFACAAQwBPAFIAUgBFAFMAUABPAE4ARABBAE4AQwBFACAARQBOAFEAVQBFAFQARQAvAFAATQBTAEkAIAAgACAAIAAgACAAIAAgACAAIAAvAA=="));
                    reportWriter.WriteLine(EncodedText.k(""));
                    reportWriter.WriteLine();
                    // The summary query's six columns are checked for null by ordinal 0 to 5 but
                    // read by name. The query must list them in that order.
                    query = EncodedText.k("UwBFAEwARQBDAFQAIABTAFUATQAoAEUAUgBSAF8ATgBCAEMASABBAE0AUABTACkAIABBAFMAIABFAFIAUgBOAEIAQwBIAEEATQBQAFMALABTAFUATQAoAEUAUgBSAF8AUABSAEUAUwBOAFUATQBBAEQATQBOAFUATQBSAFMAUwApACAAQQBTACAARQBSAFIAQQBCAFMAQQBEAE0AUgBTAFMALABTAFUATQAoAEUAUgBSAF8AUgBBAFQAVABBAEMASABNAEUATgBUAEkATQBQAE8AUwApACAAQQBTACAARQBSAFIAUgBBAFQASQBNAFAATwBTACwAUwBVAE0AKABFAFIAUgBfAFIAQQBUAFQAQQBDAEgATQBVAEwAVABJAFAATABFACkAIABBAFMAIABFAFIAUgBSAEEAVABNAFUATABUACwAUwBVAE0AKABFAFIAUgBfAE4AVQBNAEUATgBRAE0AVQBMAFQAUgBTAFMAKQAgAEEAUwAgAEUAUgBSAE4AVQBNAEUATgBRAE0AVQBMAFQAUgBTAFMAIAAsAEMATwBVAE4AVAAoACoAKQAgAEEAUwAgAE4AQgBUAE8AVABDAE8AUgBSAEUAUwBQACAARgBSAE8ATQAgAEMATwBSAFIARQBTAFAAXwBFAFgAUAA=");
                    try
                    {
                        connection = new OleDbConnection((string)connectionString);
                        command = new OleDbCommand(query, connection);
                        connection.Open();
                        reader = command.ExecuteReader();
                        int fieldCountErrors = 0;
                        int missingNumberErrors = 0;
                        int impossibleLinkErrors = 0;
                        int multipleLinkErrors = 0;
                        int multipleNumberErrors = 0;
                        int cleanCount = 0;
                        // stepCounter is an instance field. It takes its value from the sixth
                        // summary column and is the denominator of every percentage below.
                        stepCounter = 0;
                        // When several rows come back, only the last row's values survive. When
                        // none come back, all the counters stay zero.
                        while (reader.Read())
                        {
                            fieldCountErrors = reader.IsDBNull(0) ? 0 : Convert.ToInt32(reader[EncodedText.k("RQBSAFIATgBCAEMASABBAE0AUABTAA==")]);
                            missingNumberErrors = reader.IsDBNull(1) ? 0 : Convert.ToInt32(reader[EncodedText.k("RQBSAFIAQQBCAFMAQQBEAE0AUgBTAFMA")]);
                            impossibleLinkErrors = reader.IsDBNull(2) ? 0 : Convert.ToInt32(reader[EncodedText.k("RQBSAFIAUgBBAFQASQBNAFAATwBTAA==")]);
                            multipleLinkErrors = reader.IsDBNull(3) ? 0 : Convert.ToInt32(reader[EncodedText.k("RQBSAFIAUgBBAFQATQBVAEwAVAA=")]);
                            multipleNumberErrors = reader.IsDBNull(4) ? 0 : Convert.ToInt32(reader[EncodedText.k("RQBSAFIATgBVAE0ARQBOAFEATQBVAEwAVABSAFMAUwA=")]);
                            stepCounter = reader.IsDBNull(5) ? 0 : Convert.ToInt32(reader[EncodedText.k("TgBCAFQATwBUAEMATwBSAFIARQBTAFAA")]);
                        }
                        // A null result leaves cleanCount at 0. A non-null result is unboxed
                        // directly as int, which requires the provider to return an Int32.
                        object cleanResult = ExecuteScalar(database, EncodedText.k("UwBFAEwARQBDAFQAIABDAE8AVQBOAFQAKAAqACkAIABmAHIAbwBtACAAQwBPAFIAUgBFAFMAUABfAEUAWABQACAAVwBIAEUAUgBFACAARQBSAFIAXwBOAEIAQwBIAEEATQBQAFMAPQAwACAAQQBOAEQAIABFAFIAUgBfAFAAUgBFAFMATgBVAE0AQQBEAE0ATgBVAE0AUgBTAFMAPQAwACAAQQBOAEQAIABFAFIAUgBfAFIAQQBUAFQAQQBDAEgATQBFAE4AVABJAE0AUABPAFMAPQAwACAAQQBOAEQAIABFAFIAUgBfAFIAQQBUAFQAQQBDAEgATQBVAEwAVABJAFAATABFAD0AMAAgAEEATgBEACAARQBSAFIAXwBOAFUATQBFAE4AUQBNAFUATABUAFIAUwBTACAASQBTACAATgBVAEwATAA="));
                        if (cleanResult != null)
                        {
                            cleanCount = (int)cleanResult;
                        }
                        // The 100d operand makes the division floating-point, so 45 exported out
                        // of 60 gives 75 before formatting. If stepCounter is 0, the double
                        // division yields infinity or NaN instead of throwing.
                        reportWriter.WriteLine(string.Concat(new object[]
                        {
                            EncodedText.k("KgAqACoATgBvAG0AYgByAGUAIAB0AG8AdABhAGwAIABkACcAZQBuAHIAZQBnAGkAcwB0AHIAZQBtAGUAbgB0AHMAIABkAGUAIABjAG8AcgByAGUAcwBwAG8AbgBkAGEAbgBjAGUAIABlAHgAcABvAHIAdADpAHMAIAAoAHEAdQBpACAAcwBlAHIAbwBuAHQAIAB0AHIAYQBuAHMAbQBpAHMAKQA6ACAA"),
                            dispatchCode,
                            EncodedText.k("IABzAHUAcgAgAA=="),
                            stepCounter,
                            EncodedText.k("IAAoAA=="),
                            (dispatchCode * 100d / stepCounter).ToString(EncodedText.k("MAAuADAA")),
                            EncodedText.k("JQApAA==")
                        }));
                        // This is the exported count minus the ExecuteScalar count. For example,
                        // 45 exported with 40 counted by the scalar query prints 5.
                        reportWriter.WriteLine(string.Concat(EncodedText.k("IABkAG8AbgB0ACAAOgAgAA=="), dispatchCode - cleanCount, EncodedText.k("IABjAG8AbgB0AGUAbgBhAG4AdAAgAGQAZQBzACAAZQByAHIAZQB1AHIAcwAgAG4AbwBuACAAYgBsAG8AcQB1AGEAbgB0AGUAcwAuAA==")));
                        reportWriter.WriteLine();
                        // The rows not exported are stepCounter minus dispatchCode, with the same
                        // percentage scheme. For example, 60 total and 45 exported give 15, which
                        // is 25 percent.
                        reportWriter.WriteLine(string.Concat(new object[]
                        {
                            EncodedText.k("KgAqACoATgBvAG0AYgByAGUAIAB0AG8AdABhAGwAIABkACcAZQBuAHIAZQBnAGkAcwB0AHIAZQBtAGUAbgB0AHMAIABkAGUAIABjAG8AcgByAGUAcwBwAG8AbgBkAGEAbgBjAGUAIABuAG8AbgAgAGUAeABwAG8AcgB0AOkAcwAgACgAcQB1AGkAIABuAGUAIABzAGUAcgBvAG4AdAAgAHAAYQBzACAAdAByAGEAbgBzAG0AaQBzACkAOgAgAA=="),
                            stepCounter - dispatchCode,
                            EncodedText.k("IAAoAA=="),
                            ((stepCounter - dispatchCode) * 100d / stepCounter).ToString(EncodedText.k("MAAuADAA")),
                            EncodedText.k("JQApAA==")
                        }));
                        reportWriter.WriteLine();
                        reportWriter.WriteLine();
                        reportWriter.WriteLine(EncodedText.k("KgAqACoATgBvAG0AYgByAGUAIABkACcAZQBuAHIAZQBnAGkAcwB0AHIAZQBtAGUAbgB0AHMAIABkAGUAIABjAG8AcgByAGUAcwBwAG8AbgBkAGEAbgBjAGUAIABjAG8AbgB0AGUAbgBhAG4AdAAgAGQAZQBzACAAZQByAHIAZQB1AHIAcwAgAG4AbwBuACAAYgBsAG8AcQB1AGEAbgB0AGUAcwAgACgAbgBlACAAYgBsAG8AcQB1AGEAbgB0ACAAcABhAHMAIABsAGEAIAB0AHIAYQBuAHMAbQBpAHMAcwBpAG8AbgAgAGQAZQAgAGwAJwBlAG4AcgBlAGcAaQBzAHQAcgBlAG0AZQBuAHQAKQAsACAAcABhAHIAIABuAHUAbQDpAHIAbwAgAGQAJwBlAHIAcgBlAHUAcgAgADoA"));
                        // This heading is always followed by the same fixed text, whatever the
                        // counts.
                        reportWriter.WriteLine(EncodedText.k("QQB1AGMAdQBuAA=="));
                        reportWriter.WriteLine();
                        reportWriter.WriteLine(EncodedText.k("KgAqACoATgBvAG0AYgByAGUAIABkACcAZQBuAHIAZQBnAGkAcwB0AHIAZQBtAGUAbgB0AHMAIABkAGUAIABjAG8AcgByAGUAcwBwAG8AbgBkAGEAbgBjAGUAIABjAG8AbgB0AGUAbgBhAG4AdAAgAGQAZQBzACAAZQByAHIAZQB1AHIAcwAgAGIAbABvAHEAdQBhAG4AdABlAHMAIAAoAHEAdQBpACAAbgBlACAAcwBlAHIAbwBuAHQAIABwAGEAcwAgAHQAcgBhAG4AcwBtAGkAcwApACwAIABwAGEAcgAgAG4AdQBtAOkAcgBvACAAZAAnAGUAcgByAGUAdQByACAAOgA="));
                        // Each WriteLine below passes three values into errorLineFormat: the
                        // count, a code from 41 to 45, and that count's share of stepCounter.
                        string errorLineFormat = EncodedText.k("IAAgACAAIAB7ADAAfQAgAGUAbgByAGUAZwBpAHMAdAByAGUAbQBlAG4AdAAoAHMAKQAgAGUAbgAgAGUAcgByAGUAdQByACAAbgCwAHsAMQB9ACAAKAB7ADIAfQAlACkA");
                        // Only categories with a non-zero count get a line. Codes 41 to 45 map in
                        // order to the five counters read above, and they match the codes the
                        // error list assigns by column name.
                        if (fieldCountErrors > 0)
                        {
                            reportWriter.WriteLine(errorLineFormat, fieldCountErrors.ToString(), "41", (fieldCountErrors * 100d / stepCounter).ToString(EncodedText.k("MAAuADAA")));
                        }
                        if (missingNumberErrors > 0)
                        {
                            reportWriter.WriteLine(errorLineFormat, missingNumberErrors.ToString(), "42", (missingNumberErrors * 100d / stepCounter).ToString(EncodedText.k("MAAuADAA")));
                        }
                        if (impossibleLinkErrors > 0)
                        {
                            reportWriter.WriteLine(errorLineFormat, impossibleLinkErrors.ToString(), "43", (impossibleLinkErrors * 100d / stepCounter).ToString(EncodedText.k("MAAuADAA")));
                        }
                        if (multipleLinkErrors > 0)
                        {
                            reportWriter.WriteLine(errorLineFormat, multipleLinkErrors.ToString(), "44", (multipleLinkErrors * 100d / stepCounter).ToString(EncodedText.k("MAAuADAA")));
                        }
                        if (multipleNumberErrors > 0)
                        {
                            reportWriter.WriteLine(errorLineFormat, multipleNumberErrors.ToString(), "45", (multipleNumberErrors * 100d / stepCounter).ToString(EncodedText.k("MAAuADAA")));
                        }
                        // When all five counters are zero, the fixed text used above is written
                        // instead, so the section is never left empty.
                        if (fieldCountErrors == 0 && missingNumberErrors == 0 && impossibleLinkErrors == 0 && multipleLinkErrors == 0 && multipleNumberErrors == 0)
                        {
                            reportWriter.WriteLine(EncodedText.k("QQB1AGMAdQBuAA=="));
                        }
                        reportWriter.WriteLine();
                    }
                    finally
                    {
                        if (reader != null)
                        {
                            reader.Close();
                        }
                        if (command != null)
                        {
                            command.Dispose();
                        }
                        if (connection != null && connection.State == ConnectionState.Open)
                        {
                            connection.Close();
                        }
                    }
                    // This file is opened with append false, so each run replaces it. The header
                    // line comes before any row.
                    errorWriter = new StreamWriter(workDirectory + EncodedText.k(""), false, Encoding.Default);
                    errorWriter.WriteLine(EncodedText.k("TgBVAE0ATABJAEcATgBFADsATgBVAE0AUgBTAFMAOwBOAFUATQBBAEQATQBJAE4AOwBOAEIARQBSAFIARQBVAFIAUwA7AEwASQBTAFQARQAgAEUAUgBSAEUAVQBSAFMA"));
                    query = EncodedText.k("UwBFAEwARQBDAFQAIAAqACAAZgByAG8AbQAgAEMATwBSAFIARQBTAFAAXwBFAFgAUAAgAFcASABFAFIARQAgAEUAUgBSAF8ATgBCAEMASABBAE0AUABTAD0AMQAgAE8AUgAgAEUAUgBSAF8AUABSAEUAUwBOAFUATQBBAEQATQBOAFUATQBSAFMAUwA9ADEAIABPAFIAIABFAFIAUgBfAFIAQQBUAFQAQQBDAEgATQBFAE4AVABJAE0AUABPAFMAPQAxACAATwBSACAARQBSAFIAXwBSAEEAVABUAEEAQwBIAE0AVQBMAFQASQBQAEwARQA9ADEAIABPAFIAIABFAFIAUgBfAE4AVQBNAEUATgBRAE0AVQBMAFQAUgBTAFMAPQAxACAATwBSAEQARQBSACAAQgBZACAATgBVAE0ATABJAEcATgBFAA==");
                    try
                    {
                        connection = new OleDbConnection((string)connectionString);
                        command = new OleDbCommand(query, connection);
                        connection.Open();
                        reader = command.ExecuteReader();
                        while (reader.Read())
                        {
                            // For each row, every column whose name matches one of five fixed
                            // names is mapped to a code from 41 to 45. Columns with other names
                            // get no code and are skipped.
                            string errorLine = string.Empty;
                            int errorTotal = 0;
                            for (int column = 0; column < reader.FieldCount; column++)
                            {
                                string errorCode = string.Empty;
                                string columnName = reader.GetName(column);
                                if (columnName != null)
                                {
                                    if (columnName == EncodedText.k("RQBSAFIAXwBOAEIAQwBIAEEATQBQAFMA"))
                                    {
                                        errorCode = "41";
                                    }
                                    else if (columnName == EncodedText.k("RQBSAFIAXwBQAFIARQBTAE4AVQBNAEEARABNAE4AVQBNAFIAUwBTAA=="))
                                    {
                                        errorCode = "42";
                                    }
                                    else if (columnName == EncodedText.k("RQBSAFIAXwBSAEEAVABUAEEAQwBIAE0ARQBOAFQASQBNAFAATwBTAA=="))
                                    {
                                        errorCode = "43";
                                    }
                                    else if (columnName == EncodedText.k("RQBSAFIAXwBSAEEAVABUAEEAQwBIAE0AVQBMAFQASQBQAEwARQA="))
                                    {
                                        errorCode = "44";
                                    }
                                    else if (columnName == EncodedText.k("RQBSAFIAXwBOAFUATQBFAE4AUQBNAFUATABUAFIAUwBTAA=="))
                                    {
                                        errorCode = "45";
                                    }
                                }
                                // A code is added only when the column is non-null and unboxes to
                                // int 1. The unboxing requires these columns to come back as
                                // Int32. errorTotal counts the codes added.
                                if (StringNotEquals(errorCode, string.Empty) && !reader.IsDBNull(column) && (int)reader.GetValue(column) == 1)
                                {
                                    errorLine = string.Concat(errorLine, EncodedText.k("OwA="), errorCode);
                                    errorTotal++;
                                }
                            }
                            // The record is built back to front. The count goes before the codes,
                            // then the values named at ordinals 2 and 3 are prepended, then the
                            // line index. The result is line index, ordinal-3 value, ordinal-2
                            // value, count, and then each code after a separator. For example, a
                            // row flagged 41 and 43 has count 2 followed by both codes.
                            errorLine = errorTotal.ToString() + errorLine;
                            // Null is checked by ordinal 2 while the value is read by name, so the
                            // query must place that named column at ordinal 2. The next line does
                            // the same for ordinal 3, and a null value there becomes an empty
                            // string.
                            errorLine = string.Concat(reader.IsDBNull(2) ? "" : reader[EncodedText.k("TgBVAE0AQQBEAE0A")], EncodedText.k("OwA="), errorLine);
                            errorLine = string.Concat(reader.IsDBNull(3) ? "" : reader[EncodedText.k("TgBVAE0AUgBTAFMA")], EncodedText.k("OwA="), errorLine);
                            // This column is converted without a null check. A DBNull here makes
                            // Convert.ToInt32 throw InvalidCastException, which the catch below
                            // wraps.
                            int lineIndex = Convert.ToInt32(reader[EncodedText.k("TgBVAE0ATABJAEcATgBFAA==")]);
                            errorLine = string.Concat(lineIndex.ToString(), EncodedText.k("OwA="), errorLine);
                            errorWriter.WriteLine(errorLine);
                        }
                    }
                    finally
                    {
                        if (reader != null)
                        {
                            reader.Close();
                        }
                        if (command != null)
                        {
                            command.Dispose();
                        }
                        if (connection != null && connection.State == ConnectionState.Open)
                        {
                            connection.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Every exception from the block is wrapped in a new OException, including the
                    // OExceptions thrown above. Its message is a fixed text, a newline and the
                    // inner message, and the original is kept as the inner exception.
                    throw new commun.OException(string.Concat(EncodedText.k("UAByAG8AYgBsAOgAbQBlACAAbABvAHIAcwAgAGQAdQAgAHQAcgBhAGkAdABlAG0AZQBuAHQAIABkAHUAIABkAGUAIABjAG8AcgByAGUAcwBwAG8AbgBkAGEAbgBjAGUAIABlAG4AcQB1AOoAdABlAC8AUABNAFMASQA="), Environment.NewLine, ex.Message), ex);
                }
            }
            finally
            {
                // Each stream is closed only if it was opened. Streams already closed above are
                // closed again harmlessly, and on success exportWriter is already null.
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
                if (sourceReader != null)
                {
                    sourceReader.Close();
                }
                if (importWriter != null)
                {
                    importWriter.Close();
                }
            }
        }
    }
}
