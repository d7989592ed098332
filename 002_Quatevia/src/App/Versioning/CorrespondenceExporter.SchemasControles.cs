/*
 * Writes three text files into the directory taken from the configuration, and checks command-line
 * style arguments held in the shared cachedValue array. Two report writers each emit a fixed
 * sequence of lines through a StreamWriter that overwrites any earlier file and uses the encoding
 * from GetEncoding. ExportQueryResults reads grouped rows over OleDb with connectionString, turns
 * five count columns of each row into a list of numeric codes, and writes one line per row. It
 * removes its output file again when the query returns nothing. The remaining static members are
 * thin wrappers over string splitting, string comparison and file-system existence checks.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
namespace App.Versioning
{
#pragma warning disable 1591

    internal partial class CorrespondenceExporter
    {
        /// <summary>
        /// Recreates a file in the configured directory and fills it with a fixed list of 35 lines.
        /// Nothing but the directory and the encoding affects the result.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void WriteSummaryReport()
        {
            System.IO.StreamWriter writer = null;
            try
            {
                // The false argument truncates an existing file instead of appending to it, so
                // each run leaves only the lines written below.
                writer = new System.IO.StreamWriter((string)Concat(GetDirectoryPath(GetConfiguration()), EncodedText.Decode("wPvoxoccV_gyuYfENDLOP_ncpC_gyuYfENDLOPrgpz_xtcX_zkooSUPPECRNSSAMENTSMP.vox@")), false, (System.Text.Encoding)GetEncoding());
                // The file's content is this exact order of lines, so inserting or moving one
                // shifts every line after it.
                WriteLine(writer, EncodedText.Decode("TQBhAHgAUwBjAGEAbgBSAG8AdwBzAD0ANgA="));
                WriteLine(writer, EncodedText.Decode("YwBvAGwANwA9ACAARQBSAFIAXwBOAEIAQwBIAEEATQBQAFMAIABJAG4AdABlAGcAZQByAA=="));
                WriteLine(writer, EncodedText.Decode("RgBvAHIAbQBhAHQAPQBEAGUAbABpAG0AaQB0AGUAZAAoADsAKQA="));
                WriteLine(writer, EncodedText.Decode("TQBhAHgAUwBjAGEAbgBSAG8AdwBzAD0AMQAwAA=="));
                WriteLine(writer, EncodedText.Decode("QwBoAGEAcgBhAGMAdABlAHIAUwBlAHQAPQBBAE4AUwBJAA=="));
                WriteLine(writer, EncodedText.Decode("YwBvAGwAMQA9AEYASQBOAEUAUwBTACAAQwBoAGEAcgAgAFcAaQBkAHQAaAAgADkA"));
                WriteLine(writer, EncodedText.Decode("RgBvAHIAbQBhAHQASABlAGEAZABlAHIATwB2AGUAcgByAGkAZABlAA=="));
                WriteLine(writer, EncodedText.Decode("YwBvAGwAMwA9AE4AVQBNAFIAUwBTACAAQwBoAGEAcgAgAFcAaQBkAHQAaAAgADIAMAA="));
                WriteLine(writer, EncodedText.Decode("YwBvAGwANAA9AE4AVQBNAEEARABNACAAQwBoAGEAcgAgAFcAaQBkAHQAaAAgADIAMAA="));
                WriteLine(writer, EncodedText.Decode("YwBvAGwANQA9AEQAQQBUAEUARQBOAFQAVQBNACAAQwBoAGEAcgAgAFcAaQBkAHQAaAAgADEAMAA="));
                WriteLine(writer, EncodedText.Decode("YwBvAGwANgA9AEQAQQBUAEUAUwBPAFIAVQBNACAAQwBoAGEAcgAgAFcAaQBkAHQAaAAgADEAMAA="));
                WriteLine(writer, EncodedText.Decode("TQBhAHgAUwBjAGEAbgBSAG8AdwBzAD0AMQAwAA=="));
                WriteLine(writer, EncodedText.Decode("YwBvAGwAOAA9AEMASABHAFQATwBUAFMATwBJAE4AVABFAEMASAAgAEkAbgB0AGUAZwBlAHIA"));
                WriteLine(writer, EncodedText.Decode("YwBvAGwAOQA9AEMASABHAFQATwBUAFMATwBJAE4ARQBEAFIARQBMACAASQBuAHQAZQBnAGUAcgA="));
                WriteLine(writer, EncodedText.Decode("YwBvAGwAMQAwAD0ASQBOAEMAQQBQAFMATwBJAE4AUwBIAFkARwAgAEkAbgB0AGUAZwBlAHIA"));
                WriteLine(writer, EncodedText.Decode("YwBvAGwAMQAxAD0AQQBUAFQASQBOAFQARQBHAFAARQBBAFUAIABJAG4AdABlAGcAZQByAA=="));
                WriteLine(writer, EncodedText.Decode("YwBvAGwAMQAyAD0AQQBMAFQARQBMAEkATQBVAFIARgBFAEMAIABJAG4AdABlAGcAZQByAA=="));
                WriteLine(writer, EncodedText.Decode("YwBvAGwAMQAzAD0AQQBMAFQATQBPAEIAUABIAFkAIABJAG4AdABlAGcAZQByAA=="));
                WriteLine(writer, EncodedText.Decode("YwBvAGwAMQA0AD0ASQBOAEMAQQBQAFAAQQBSAFQATwBUAEEATABJAE0AIABJAG4AdABlAGcAZQByAA=="));
                WriteLine(writer, EncodedText.Decode("YwBvAGwAMQA1AD0ASQBTAE8ATABFAE0AUwBPAEMASQBBAEwAIABJAG4AdABlAGcAZQByAA=="));
                WriteLine(writer, EncodedText.Decode("YwBvAGwAMQA2AD0AIABBAEwAVABPAFAARQBSAFAARQBOAFMARQBFACAASQBuAHQAZQBnAGUAcgA="));
                WriteLine(writer, EncodedText.Decode("YwBvAGwAMQA3AD0AIABQAEUAUgBUAEUAUwBQAE8ASQBSACAASQBuAHQAZQBnAGUAcgA="));
                WriteLine(writer, EncodedText.Decode("YwBvAGwAMQA4AD0AIABBAE4AWABJAEUAVABFAFAARQBVAFIAIABJAG4AdABlAGcAZQByAA=="));
                WriteLine(writer, EncodedText.Decode("YwBvAGwAMQA5AD0AIABNAEEATgBRAFUARQBDAE8ATgBOAEEASQBTAFMAIABJAG4AdABlAGcAZQByAA=="));
                WriteLine(writer, EncodedText.Decode("YwBvAGwAMgAwAD0AIABDAE8ATQBQAEwASQBDAFAATwBTAFQATwBQACAASQBuAHQAZQBnAGUAcgA="));
                WriteLine(writer, EncodedText.Decode("YwBvAGwAMgAxAD0AIABEAE8AVQBMAEUAVQBSACAASQBuAHQAZQBnAGUAcgA="));
                WriteLine(writer, EncodedText.Decode("YwBvAGwAMgAyAD0AIABFAFIAUgBfAE4AQgBDAEgAQQBNAFAAUwAgAEkAbgB0AGUAZwBlAHIA"));
                WriteLine(writer, EncodedText.Decode("YwBvAGwAMgAzAD0AIABFAFIAUgBfAEYATwBSAE0AQQBUAEQAQQBUAEUAUwAgAEkAbgB0AGUAZwBlAHIA"));
                WriteLine(writer, EncodedText.Decode("YwBvAGwAMgA0AD0AIABFAFIAUgBfAEQAQQBUAEUATgBUAFMAVQBQAEQAQQBUAEUAUwBPAFIAIABJAG4AdABlAGcAZQByAA=="));
                WriteLine(writer, EncodedText.Decode("YwBvAGwAMgA1AD0AIABOAEIASgBPAFUAUgBTAF8AVQBTACAASQBuAHQAZQBnAGUAcgA="));
                WriteLine(writer, EncodedText.Decode("YwBvAGwAMgA2AD0AIABFAFIAUgBfAFAAUgBFAFMATgBVAE0AQQBEAE0ATgBVAE0AUgBTAFMAIABJAG4AdABlAGcAZQByAA=="));
                WriteLine(writer, EncodedText.Decode("YwBvAGwAMgA3AD0AIABFAFIAUgBfAEMATwBEAEUAVQBOAEkAVABFAFMATwBJAE4AUwBBAEIAUwAgAEkAbgB0AGUAZwBlAHIA"));
                WriteLine(writer, EncodedText.Decode("YwBvAGwAMgA4AD0AIABFAFIAUgBfAEkATgBEAEkAQwBTAEkASQBQAFMAVgBBAEwARQBSAFIATwBOACAASQBuAHQAZQBnAGUAcgA="));
                WriteLine(writer, EncodedText.Decode("YwBvAGwAMgA5AD0AIABFAFIAUgBfAFYAQQBSAEMATwBNAFAATABWAEEATABFAFIAUgBPAE4AIABJAG4AdABlAGcAZQByAA=="));
                WriteLine(writer, EncodedText.Decode("YwBvAGwAMwAwAD0AIABOAFUATQBMAEkARwBOAEUAIABJAG4AdABlAGcAZQByAA=="));
                // Closes the file on the normal path. The finally block below still runs when any
                // WriteLine throws, so the file handle is also released on failure.
                CloseWriter(writer);
            }
            finally
            {
                if (writer != null)
                {
                    CloseWriter(writer);
                }
            }
        }
        /// <summary>
        /// Checks the arguments at 1-based positions 7 to 9 in cachedValue. It returns -1 as soon
        /// as argCount is smaller than the position being checked, 1 for the first entry that is
        /// not an integer or is negative, and 0 when all three pass. For example, argCount 8 with
        /// "5" and "0" at positions 7 and 8 reaches position 9 and returns -1, while "-2" at
        /// position 7 returns 1 at once.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private int ParseNumericArgument()
        {
            int value = 0;
            for (int index = 7; index <= 9; index++)
            {
                if (argCount < index)
                {
                    return -1;
                }
                // Position index maps to array slot index - 1. The cast assumes the entry is a
                // string and throws InvalidCastException otherwise.
                if (!int.TryParse((string)((object[])cachedValue)[index - 1], out value))
                {
                    return 1;
                }
                if (value < 0)
                {
                    return 1;
                }
            }
            return 0;
        }
        /// <summary>
        /// Checks the arguments from position 10 up to MaxEntryCount. Each must either equal one
        /// fixed text, which is skipped, or parse to an integer from 0 to 3. It returns -1 when
        /// argCount runs out before MaxEntryCount, 1 on the first invalid entry, and 0 otherwise.
        /// If MaxEntryCount is below 10, the loop never runs and the result is 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private int ValidateArguments()
        {
            int value = 0;
            for (int index = 10; index <= MaxEntryCount; index++)
            {
                if (argCount < index)
                {
                    return -1;
                }
                object argument = ((object[])cachedValue)[index - 1];
                // StringNotEquals returns false for the fixed text, so that value bypasses the
                // numeric check instead of failing int.TryParse.
                if (!StringNotEquals(argument, EncodedText.Decode("dABlAHMAdAAtAG0AZQBkAGkAYw==")))
                {
                    continue;
                }
                if (!int.TryParse((string)argument, out value))
                {
                    return 1;
                }
                // Only 0, 1, 2 and 3 are accepted. "4" or "-1" parse successfully but still make
                // the method return 1.
                if (value != 0 && value != 1 && value != 2 && value != 3)
                {
                    return 1;
                }
            }
            return 0;
        }

        #region "function"
        /// <summary>
        /// Follows the same pattern as WriteSummaryReport with a different file name and eleven
        /// fixed lines, overwriting any earlier file.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void WriteDetailReport()
        {
            System.IO.StreamWriter writer = null;
            try
            {
                writer = new System.IO.StreamWriter((string)Concat(GetDirectoryPath(GetConfiguration()), EncodedText.Decode("wPvoxoccV_gyuYfENDLOP_ncpC_gyuYfENDLOPrgpz_xtcc.ini@")), false, (System.Text.Encoding)GetEncoding());
                WriteLine(writer, EncodedText.Decode("dABpAHAAbwBsAGkAZwBuAG8AdQBlAAAA"));
                WriteLine(writer, EncodedText.Decode("UABOAFUATQA6AGkAbgBmAG8AcwB5AHMALgBpAG4AaQA6ADEAOwBjAG8AbABlAGwAcQA6AD0ATgBGAEUASQ=="));
                WriteLine(writer, EncodedText.Decode("RgBvAHIAbQBhAHQAPQBEAGUAbABpAG0AaQB0AGUAZAAoADsAKQA="));
                WriteLine(writer, EncodedText.Decode("TQBhAHgAUwBjAGEAbgBSAG8AdwBzAD0AMQAwAA=="));
                WriteLine(writer, EncodedText.Decode("QwBoAGEAcgBhAGMAdABlAHIAUwBlAHQAPQBBAE4AUwBJAA=="));
                WriteLine(writer, EncodedText.Decode("YwBvAGwAMQA9AE4AVQBNAEEARABNACAAQwBoAGEAcgAgAFcAaQBkAHQAaAAgADIAMAA="));
                WriteLine(writer, EncodedText.Decode("YwBvAGwAMgA9AE4AVQBNAFIAUwBTACAAQwBoAGEAcgAgAFcAaQBkAHQAaAAgADIAMAA="));
                WriteLine(writer, EncodedText.Decode("YwBvAGwAMwA9AE4AVQBNAFMARQBRAEUATgBRACAAQwBoAGEAcgAgAFcAaQBkAHQAaAAgADIAMAA="));
                WriteLine(writer, EncodedText.Decode("YwBvAGwANAA9ACAARQBSAFIAXwBOAEIAQwBIAEEATQBQAFMAIABJAG4AdABlAGcAZQByAA=="));
                WriteLine(writer, EncodedText.Decode("YwBvAGwANQA9ACAARQBSAFIAXwBQAFIARQBTAE4AVQBNAEEARABNAE4AVQBNAFIAUwBTACAASQBuAHQAZQBnAGUAcgA="));
                WriteLine(writer, EncodedText.Decode("YwBvAGwANgA9ACAATgBVAE0ATABJAEcATgBFACAASQBuAHQAZQBnAGUAcgA="));
                CloseWriter(writer);
            }
            finally
            {
                if (writer != null)
                {
                    CloseWriter(writer);
                }
            }
        }

        /// <summary>
        /// Runs one grouped query and writes one line per result row to a file in the configured
        /// directory. The row's five count columns decide how many times each of five codes is
        /// appended to a list, and the list is prefixed with the total count. The output file is
        /// deleted when no row was read.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ExportQueryResults()
        {
            System.IO.StreamWriter writer = null;
            OleDbConnection connection = null;
            OleDbCommand command = null;
            OleDbDataReader reader = null;
            string directory = (string)GetDirectoryPath(GetConfiguration());
            // Stays true until the first row arrives, and then decides whether the file is deleted
            // after writing.
            bool isEmpty = true;
            try
            {
                writer = new System.IO.StreamWriter((string)Concat(directory, EncodedText.Decode("XABzAGkAaQBwAHMAYwBvAHIAcgBlAHMAcABfAGUAcgByAC4AdAB4AHQA")), false, (System.Text.Encoding)GetEncoding());
                string query = EncodedText.Decode("UwBFAEwARQBDAFQAIABGAEkATgBFAFMAUwAsAE4AVQBNAFIAUwBBACwAUwBVAE0AKABFAFIAUgBfAEMATwBEAEUAVQBOAEkAVABFAFMATwBJAE4AUwBBAEIAUwApACAAQQBTACAARQBSAFIAVQBTACwAUwBVAE0AKABFAFIAUgBfAEkATgBEAEkAQwBTAEkASQBQAFMAVgBBAEwARQBSAFIATwBOACkAIABBAFMAIABFAFIAUgBJAE4ARAAsAFMAVQBNACgARQBSAFIAXwBWAEEAUgBDAE8ATQBQAEwAVgBBAEwARQBSAFIATwBOACkAIABBAFMAIABFAFIAUgBWAEEAUgBDAE8ATQBQACwAUwBVAE0AKABFAFIAUgBfAFMARQBRAFUARQBOAEMARQBNAEUATgBUACkAIABBAFMAIABFAFIAUgBTAEUAUQAsAFMAVQBNACgARQBSAFIAXwBOAEIASgBPAFUAUgBTAFMASQBJAFAAUwBTAFUAUABOAEIASgBPAFUAUgBTAFAATQBTAEkAKQAgAEEAUwAgAEUAUgBSAE4AQgBKAFAATQBTAEkAIABGAFIATwBNACAAUwBJAEkAUABTAF8ARQBYAFAAIABXAEgARQBSAEUAIABFAFIAUgBfAE4AQgBDAEgAQQBNAFAAUwA9ADAAIABBAE4ARAAgAEUAUgBSAF8ARgBPAFIATQBBAFQARABBAFQARQBTAD0AMAAgAEEATgBEACAARQBSAFIAXwBEAEEAVABFAE4AVABTAFUAUABEAEEAVABFAFMATwBSAD0AMAAgAEEATgBEACAARQBSAFIAXwBQAFIARQBTAE4AVQBNAEEARABNAE4AVQBNAFIAUwBTAD0AMAAgAEEATgBEACAARQBSAFIAXwBGAEkATgBFAFMAUwBFAFIAUgBPAE4ATgBFACAASQBTACAATgBVAEwATAAgAEEATgBEACAARQBSAFIAXwBSAEEAVABUAEEAQwBIAE0ARQBOAFQASQBNAFAATwBTAD0AMAAgAEEATgBEACAARQBSAFIAXwBEAEEAVABFAEUATgBUAFMAVABSAEkAQwBUAEkATgBGAFAATQBTAEkAIABJAFMAIABOAFUATABMACAAQQBOAEQAIABFAFIAUgBfAEQAQQBUAEUAUwBPAFIAUwBUAFIASQBDAFQAUwBVAFAAUABNAFMASQAgAEkAUwAgAE4AVQBMAEwAIABHAFIATwBVAFAAIABCAFkAIABGAEkATgBFAFMAUwAsAE4AVQBNAFIAUwBBACAATwBSAEQARQBSACAAQgBZACAATgBVAE0AUgBTAEEA");
                try
                {
                    connection = new System.Data.OleDb.OleDbConnection((string)connectionString);
                    command = new System.Data.OleDb.OleDbCommand(query, connection);
                    OpenConnection(connection);
                    reader = (System.Data.OleDb.OleDbDataReader)ExecuteReader(command);
                    string codes = string.Empty;
                    while (ReadNext(reader))
                    {
                        isEmpty = false;
                        codes = string.Empty;
                        // Nullness is tested by ordinal but the value is read by column name, so
                        // ordinals 2 to 6 must stay aligned with the named columns of the select
                        // list. A null count becomes 0 and appends nothing.
                        int firstCount = IsNullField(reader, 2) ? 0 : ToInteger(GetFieldValue(reader, EncodedText.Decode("RQBSAFIAVQBTAA==")));
                        // Appends the separator and the code once per counted item. The four loops
                        // below do the same with the codes MaxEntryCount, 22, 23 and 24.
                        for (int index = 0; index < firstCount; index++)
                        {
                            int code = 20;
                            codes = (string)ConcatThree(codes, EncodedText.Decode("OwA="), code.ToString());
                        }
                        int secondCount = IsNullField(reader, 3) ? 0 : ToInteger(GetFieldValue(reader, EncodedText.Decode("RQBSAFIASQBOAEQA")));
                        for (int index = 0; index < secondCount; index++)
                        {
                            int code = MaxEntryCount;
                            codes = (string)ConcatThree(codes, EncodedText.Decode("OwA="), code.ToString());
                        }
                        int thirdCount = IsNullField(reader, 4) ? 0 : ToInteger(GetFieldValue(reader, EncodedText.Decode("RQBSAFIAVgBBAFIAQwBPAE0AUAA=")));
                        for (int index = 0; index < thirdCount; index++)
                        {
                            int code = 22;
                            codes = (string)ConcatThree(codes, EncodedText.Decode("OwA="), code.ToString());
                        }
                        int fourthCount = IsNullField(reader, 5) ? 0 : ToInteger(GetFieldValue(reader, EncodedText.Decode("RQBSAFIAUwBFAFEA")));
                        for (int index = 0; index < fourthCount; index++)
                        {
                            int code = 23;
                            codes = (string)ConcatThree(codes, EncodedText.Decode("OwA="), code.ToString());
                        }
                        int fifthCount = IsNullField(reader, 6) ? 0 : ToInteger(GetFieldValue(reader, EncodedText.Decode("RQBSAFIATgBCAEoAUABNAFMASQA=")));
                        for (int index = 0; index < fifthCount; index++)
                        {
                            int code = 24;
                            codes = (string)ConcatThree(codes, EncodedText.Decode("OwA="), code.ToString());
                        }
                        // Worked example: counts 2, 0, 1, 0, 0 append the separator and 20 twice,
                        // then the separator and 22, and the total 3 is placed in front of them. A
                        // negative count appends nothing but still lowers the total.
                        int total = firstCount + secondCount + thirdCount + fourthCount + fifthCount;
                        codes = (string)Concat(total.ToString(), codes);
                        object[] values = new object[5];
                        values[0] = GetFieldValue(reader, EncodedText.Decode("RgBJAE4ARQBTAFMA"));
                        // Build, Minor and the second named column are passed to PadLeft with
                        // widths 2, 4 and 10 and '0' as the fill. They then go with the first
                        // column and the code list as the five values handed to
                        // WriteFormattedLine.
                        values[1] = PadLeft(Build, 2, '0');
                        values[2] = PadLeft(Minor, 4, '0');
                        values[3] = PadLeft(GetFieldValue(reader, EncodedText.Decode("TgBVAE0AUgBTAEEA")).ToString(), 10, '0');
                        values[4] = codes;
                        WriteFormattedLine(writer, EncodedText.Decode("ewAwAH0AOwB7ADEAfQA7AHsAMgB9ADsAewAzAH0AOwB7ADQAfQA="), values);
                    }
                }
                finally
                {
                    // Each resource is released only if it was created. A failure while creating
                    // the connection, opening it or executing the command therefore still passes
                    // through this block without touching a null reference.
                    if (reader != null)
                    {
                        CloseReader(reader);
                    }
                    if (command != null)
                    {
                        DisposeCommand(command);
                    }
                    // The connection is closed only when it reports Open, so one that never opened
                    // is left alone.
                    if (connection != null && GetConnectionState(connection) == System.Data.ConnectionState.Open)
                    {
                        CloseConnection(connection);
                    }
                }
                // The writer must be closed before DeleteFile so the file is no longer held open.
                // Setting it to null keeps the outer finally from closing it a second time.
                CloseWriter(writer);
                writer = null;
                if (isEmpty)
                {
                    // After a run that completes without an exception, the file therefore exists
                    // only when at least one row was written.
                    DeleteFile(Concat(directory, EncodedText.Decode("XABzAGkAaQBwAHMAYwBvAHIAcgBlAHMAcABfAGUAcgByAC4AdAB4AHQA")));
                }
            }
            finally
            {
                if (writer != null)
                {
                    CloseWriter(writer);
                }
            }
        }

        /// <summary>
        /// Orders two files by the value GetFileTimestamp gives for each and returns the
        /// CompareValues result. The signature matches the shape of Comparison&lt;FileInfo&gt;.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static int CompareFileInfos(System.IO.FileInfo first, System.IO.FileInfo second)
        {
            return CompareValues(GetFileTimestamp(first), GetFileTimestamp(second));
        }

        internal static bool AlwaysTrue()
        {
            return true;
        }

        internal static bool AlwaysFalse()
        {
            return false;
        }

        /// <summary>
        /// Casts to string and splits on any of the given separators. A null text throws
        /// NullReferenceException and a non-string throws InvalidCastException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object SplitText(object text, char[] separators)
        {
            return ((string)text).Split(separators);
        }

        /// <summary>
        /// Uses the string inequality operator, so the comparison is ordinal and case-sensitive and
        /// two nulls count as equal. A non-string argument throws InvalidCastException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool StringNotEquals(object first, object second)
        {
            return (string)first != (string)second;
        }

        /// <summary>
        /// Directory.Exists returns false rather than throwing for a null, empty or malformed path,
        /// and FileExists below behaves the same way for files.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool DirectoryExists(object path)
        {
            return System.IO.Directory.Exists((string)path);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool FileExists(object path)
        {
            return System.IO.File.Exists((string)path);
        }
        #endregion

    }
#pragma warning restore 1591
}
