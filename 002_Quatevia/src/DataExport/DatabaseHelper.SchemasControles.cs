/*
 * Writes two fixed column-description files into the configured work directory, checks cached text
 * fields against numeric rules, and exports the rows of an OLE DB query as formatted lines to a
 * third file. The two description writers and the export each open a StreamWriter on a path built
 * from GetWorkDir(Config), write line by line, and close it. The validation methods read the
 * shared cache array and cacheCount, and return -1 when too few entries are cached, 1 on the first
 * bad entry and 0 otherwise. ExportRecords also uses the connection string in CwWqlorg90,
 * MajorVersion, MinorVersion and MaxFieldCount.
 */
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Text;

namespace DataExport
{
    internal partial class DatabaseHelper
    {
        /// <summary>
        /// Rebuilds a description file by decoding each line and writing the lines in the fixed
        /// order below, so the order of the calls is the content of the file.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void WriteSchemaFile()
        {
            // Starts as null so the finally block can tell whether the writer was ever created.
            StreamWriter writer = null;
            try
            {
                // Passing false for append truncates any earlier file, so every run writes the
                // full list again rather than adding to it.
                writer = new StreamWriter((string)ConcatStrings(GetWorkDir(Config), StringDecoder.j("")), false, (Encoding)GetDefaultEncoding());
                // Each call hands the writer and one decoded line to vk1NunadL. Inserting,
                // removing or reordering a call changes the written file directly.
                vk1NunadL(writer, StringDecoder.j(""));
                vk1NunadL(writer, StringDecoder.j(""));
                vk1NunadL(writer, StringDecoder.j("RgBvAHIAbQBhAHQAPQBEAGUAbABpAG0AaQB0AGUAZAAoADsAKQA="));
                vk1NunadL(writer, StringDecoder.j("TQBhAHgAUwBjAGEAbgBSAG8AdwBzAD0AMQAwAA=="));
                vk1NunadL(writer, StringDecoder.j("QwBoAGEAcgBhAGMAdABlAHIAUwBlAHQAPQBBAE4AUwBJAA=="));
                vk1NunadL(writer, StringDecoder.j("YwBvAGwAMQA9AEYASQBOAEUAUwBTACAAQwBoAGEAcgAgAFcAaQBkAHQAaAAgADkA"));
                vk1NunadL(writer, StringDecoder.j(""));
                vk1NunadL(writer, StringDecoder.j("YwBvAGwAMwA9AE4AVQBNAFIAUwBTACAAQwBoAGEAcgAgAFcAaQBkAHQAaAAgADIAMAA="));
                vk1NunadL(writer, StringDecoder.j("YwBvAGwANAA9AE4AVQBNAEEARABNACAAQwBoAGEAcgAgAFcAaQBkAHQAaAAgADIAMAA="));
                vk1NunadL(writer, StringDecoder.j("YwBvAGwANQA9AEQAQQBUAEUARQBOAFQAVQBNACAAQwBoAGEAcgAgAFcAaQBkAHQAaAAgADEAMAA="));
                vk1NunadL(writer, StringDecoder.j("YwBvAGwANgA9AEQAQQBUAEUAUwBPAFIAVQBNACAAQwBoAGEAcgAgAFcAaQBkAHQAaAAgADEAMAA="));
                vk1NunadL(writer, StringDecoder.j(""));
                vk1NunadL(writer, StringDecoder.j("YwBvAGwAOAA9AEMASABHAFQATwBUAFMATwBJAE4AVABFAEMASAAgAEkAbgB0AGUAZwBlAHIA"));
                vk1NunadL(writer, StringDecoder.j("YwBvAGwAOQA9AEMASABHAFQATwBUAFMATwBJAE4ARQBEAFIARQBMACAASQBuAHQAZQBnAGUAcgA="));
                vk1NunadL(writer, StringDecoder.j("YwBvAGwAMQAwAD0ASQBOAEMAQQBQAFMATwBJAE4AUwBIAFkARwAgAEkAbgB0AGUAZwBlAHIA"));
                vk1NunadL(writer, StringDecoder.j("YwBvAGwAMQAxAD0AQQBUAFQASQBOAFQARQBHAFAARQBBAFUAIABJAG4AdABlAGcAZQByAA=="));
                vk1NunadL(writer, StringDecoder.j("YwBvAGwAMQAyAD0AQQBMAFQARQBMAEkATQBVAFIARgBFAEMAIABJAG4AdABlAGcAZQByAA=="));
                vk1NunadL(writer, StringDecoder.j("YwBvAGwAMQAzAD0AQQBMAFQATQBPAEIAUABIAFkAIABJAG4AdABlAGcAZQByAA=="));
                vk1NunadL(writer, StringDecoder.j("YwBvAGwAMQA0AD0ASQBOAEMAQQBQAFAAQQBSAFQATwBUAEEATABJAE0AIABJAG4AdABlAGcAZQByAA=="));
                vk1NunadL(writer, StringDecoder.j("YwBvAGwAMQA1AD0ASQBTAE8ATABFAE0AUwBPAEMASQBBAEwAIABJAG4AdABlAGcAZQByAA=="));
                vk1NunadL(writer, StringDecoder.j("YwBvAGwAMQA2AD0AIABBAEwAVABPAFAARQBSAFAARQBOAFMARQBFACAASQBuAHQAZQBnAGUAcgA="));
                vk1NunadL(writer, StringDecoder.j("YwBvAGwAMQA3AD0AIABQAEUAUgBUAEUAUwBQAE8ASQBSACAASQBuAHQAZQBnAGUAcgA="));
                vk1NunadL(writer, StringDecoder.j("YwBvAGwAMQA4AD0AIABBAE4AWABJAEUAVABFAFAARQBVAFIAIABJAG4AdABlAGcAZQByAA=="));
                vk1NunadL(writer, StringDecoder.j("YwBvAGwAMQA5AD0AIABNAEEATgBRAFUARQBDAE8ATgBOAEEASQBTAFMAIABJAG4AdABlAGcAZQByAA=="));
                vk1NunadL(writer, StringDecoder.j("YwBvAGwAMgAwAD0AIABDAE8ATQBQAEwASQBDAFAATwBTAFQATwBQACAASQBuAHQAZQBnAGUAcgA="));
                vk1NunadL(writer, StringDecoder.j("YwBvAGwAMgAxAD0AIABEAE8AVQBMAEUAVQBSACAASQBuAHQAZQBnAGUAcgA="));
                vk1NunadL(writer, StringDecoder.j("YwBvAGwAMgAyAD0AIABFAFIAUgBfAE4AQgBDAEgAQQBNAFAAUwAgAEkAbgB0AGUAZwBlAHIA"));
                vk1NunadL(writer, StringDecoder.j("YwBvAGwAMgAzAD0AIABFAFIAUgBfAEYATwBSAE0AQQBUAEQAQQBUAEUAUwAgAEkAbgB0AGUAZwBlAHIA"));
                vk1NunadL(writer, StringDecoder.j("YwBvAGwAMgA0AD0AIABFAFIAUgBfAEQAQQBUAEUATgBUAFMAVQBQAEQAQQBUAEUAUwBPAFIAIABJAG4AdABlAGcAZQByAA=="));
                vk1NunadL(writer, StringDecoder.j("YwBvAGwAMgA1AD0AIABOAEIASgBPAFUAUgBTAF8AVQBTACAASQBuAHQAZQBnAGUAcgA="));
                vk1NunadL(writer, StringDecoder.j("YwBvAGwAMgA2AD0AIABFAFIAUgBfAFAAUgBFAFMATgBVAE0AQQBEAE0ATgBVAE0AUgBTAFMAIABJAG4AdABlAGcAZQByAA=="));
                vk1NunadL(writer, StringDecoder.j("YwBvAGwAMgA3AD0AIABFAFIAUgBfAEMATwBEAEUAVQBOAEkAVABFAFMATwBJAE4AUwBBAEIAUwAgAEkAbgB0AGUAZwBlAHIA"));
                vk1NunadL(writer, StringDecoder.j("YwBvAGwAMgA4AD0AIABFAFIAUgBfAEkATgBEAEkAQwBTAEkASQBQAFMAVgBBAEwARQBSAFIATwBOACAASQBuAHQAZQBnAGUAcgA="));
                vk1NunadL(writer, StringDecoder.j("YwBvAGwAMgA5AD0AIABFAFIAUgBfAFYAQQBSAEMATwBNAFAATABWAEEATABFAFIAUgBPAE4AIABJAG4AdABlAGcAZQByAA=="));
                vk1NunadL(writer, StringDecoder.j("YwBvAGwAMwAwAD0AIABOAFUATQBMAEkARwBOAEUAIABJAG4AdABlAGcAZQByAA=="));
                CloseWriter(writer);
            }
            finally
            {
                // Reached when the constructor succeeded but a later write threw, so the file
                // handle is still released on that path.
                if (writer != null)
                {
                    CloseWriter(writer);
                }
            }
        }

        /// <summary>
        /// Checks that cached entries 7 to 9 parse as non-negative integers. Despite the name,
        /// nothing is summed, and the parsed values are discarded.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private int SumParsedValues()
        {
            int value = 0;
            // Positions are 1-based, so this covers array slots 6, 7 and 8.
            for (int index = 7; index <= 9; index++)
            {
                // The count is checked before the array is read, so a short cache returns -1
                // instead of indexing past the valid entries. For example, with cacheCount 8 the
                // loop fails at index 9.
                if (cacheCount < index)
                {
                    return -1;
                }
                // A null, blank or non-numeric entry fails TryParse and gives 1. For example, "12"
                // passes, while "abc" or "-3" gives 1 through this check or the next one.
                if (!int.TryParse((string)((object[])cache)[index - 1], out value))
                {
                    return 1;
                }
                if (value < 0)
                {
                    return 1;
                }
            }
            // Reached only when all three entries are present and each one is zero or positive.
            return 0;
        }

        /// <summary>
        /// Checks cached entries 10 through MaxFieldCount: each one is either skipped or must be an
        /// integer from 0 to 3. If MaxFieldCount is below 10, the loop never runs and the result is
        /// 0.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private int ValidateRows()
        {
            int value = 0;
            for (int index = 10; index <= MaxFieldCount; index++)
            {
                if (cacheCount < index)
                {
                    return -1;
                }
                object field = ((object[])cache)[index - 1];
                // Fields for which UBQ8Unomf(field, "") returns false are skipped without parsing,
                // so they can never cause a 1.
                if (!UBQ8Unomf(field, ""))
                {
                    continue;
                }
                if (!int.TryParse((string)field, out value))
                {
                    return 1;
                }
                // Only 0, 1, 2 and 3 are accepted. For example, "2" passes, while "4" or "-1"
                // returns 1 at the first such field.
                if (value != 0 && value != 1 && value != 2 && value != 3)
                {
                    return 1;
                }
            }
            return 0;
        }

        /// <summary>
        /// Uses the same pattern as the schema writer, writing a shorter fixed list of decoded
        /// lines to its own path in the work directory, with any earlier contents truncated.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void WriteSpecFile()
        {
            StreamWriter writer = null;
            try
            {
                writer = new StreamWriter((string)ConcatStrings(GetWorkDir(Config), StringDecoder.j("")), false, (Encoding)GetDefaultEncoding());
                vk1NunadL(writer, StringDecoder.j(""));
                vk1NunadL(writer, StringDecoder.j(""));
                vk1NunadL(writer, StringDecoder.j("RgBvAHIAbQBhAHQAPQBEAGUAbABpAG0AaQB0AGUAZAAoADsAKQA="));
                vk1NunadL(writer, StringDecoder.j("TQBhAHgAUwBjAGEAbgBSAG8AdwBzAD0AMQAwAA=="));
                vk1NunadL(writer, StringDecoder.j("QwBoAGEAcgBhAGMAdABlAHIAUwBlAHQAPQBBAE4AUwBJAA=="));
                vk1NunadL(writer, StringDecoder.j("YwBvAGwAMQA9AE4AVQBNAEEARABNACAAQwBoAGEAcgAgAFcAaQBkAHQAaAAgADIAMAA="));
                vk1NunadL(writer, StringDecoder.j("YwBvAGwAMgA9AE4AVQBNAFIAUwBTACAAQwBoAGEAcgAgAFcAaQBkAHQAaAAgADIAMAA="));
                vk1NunadL(writer, StringDecoder.j("YwBvAGwAMwA9AE4AVQBNAFMARQBRAEUATgBRACAAQwBoAGEAcgAgAFcAaQBkAHQAaAAgADIAMAA="));
                vk1NunadL(writer, StringDecoder.j("YwBvAGwANAA9ACAARQBSAFIAXwBOAEIAQwBIAEEATQBQAFMAIABJAG4AdABlAGcAZQByAA=="));
                vk1NunadL(writer, StringDecoder.j("YwBvAGwANQA9ACAARQBSAFIAXwBQAFIARQBTAE4AVQBNAEEARABNAE4AVQBNAFIAUwBTACAASQBuAHQAZQBnAGUAcgA="));
                vk1NunadL(writer, StringDecoder.j("YwBvAGwANgA9ACAATgBVAE0ATABJAEcATgBFACAASQBuAHQAZQBnAGUAcgA="));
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
        /// Runs one grouped query and writes one line per result row. Each line holds a code list
        /// that repeats numeric codes according to five per-row counts. The output file is deleted
        /// again when the query returns no rows.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ExportRecords()
        {
            StreamWriter writer = null;
            OleDbConnection connection = null;
            OleDbCommand command = null;
            OleDbDataReader reader = null;
            string workDir = (string)GetWorkDir(Config);
            // Cleared by the first row read, and it decides whether the output file is kept.
            bool isEmpty = true;
            try
            {
                // The writer is opened before the query runs, so the file exists (empty) even if
                // the query then fails.
                writer = new StreamWriter((string)ConcatStrings(workDir, StringDecoder.j("XABzAGkAaQBwAHMAYwBvAHIAcgBlAHMAcABfAGUAcgByAC4AdAB4AHQA")), false, (Encoding)GetDefaultEncoding());
                // The decoded query text goes to the command unchanged and takes no parameters.
                string query = StringDecoder.j("UwBFAEwARQBDAFQAIABGAEkATgBFAFMAUwAsAE4AVQBNAFIAUwBBACwAUwBVAE0AKABFAFIAUgBfAEMATwBEAEUAVQBOAEkAVABFAFMATwBJAE4AUwBBAEIAUwApACAAQQBTACAARQBSAFIAVQBTACwAUwBVAE0AKABFAFIAUgBfAEkATgBEAEkAQwBTAEkASQBQAFMAVgBBAEwARQBSAFIATwBOACkAIABBAFMAIABFAFIAUgBJAE4ARAAsAFMAVQBNACgARQBSAFIAXwBWAEEAUgBDAE8ATQBQAEwAVgBBAEwARQBSAFIATwBOACkAIABBAFMAIABFAFIAUgBWAEEAUgBDAE8ATQBQACwAUwBVAE0AKABFAFIAUgBfAFMARQBRAFUARQBOAEMARQBNAEUATgBUACkAIABBAFMAIABFAFIAUgBTAEUAUQAsAFMAVQBNACgARQBSAFIAXwBOAEIASgBPAFUAUgBTAFMASQBJAFAAUwBTAFUAUABOAEIASgBPAFUAUgBTAFAATQBTAEkAKQAgAEEAUwAgAEUAUgBSAE4AQgBKAFAATQBTAEkAIABGAFIATwBNACAAUwBJAEkAUABTAF8ARQBYAFAAIABXAEgARQBSAEUAIABFAFIAUgBfAE4AQgBDAEgAQQBNAFAAUwA9ADAAIABBAE4ARAAgAEUAUgBSAF8ARgBPAFIATQBBAFQARABBAFQARQBTAD0AMAAgAEEATgBEACAARQBSAFIAXwBEAEEAVABFAE4AVABTAFUAUABEAEEAVABFAFMATwBSAD0AMAAgAEEATgBEACAARQBSAFIAXwBQAFIARQBTAE4AVQBNAEEARABNAE4AVQBNAFIAUwBTAD0AMAAgAEEATgBEACAARQBSAFIAXwBGAEkATgBFAFMAUwBFAFIAUgBPAE4ATgBFACAASQBTACAATgBVAEwATAAgAEEATgBEACAARQBSAFIAXwBSAEEAVABUAEEAQwBIAE0ARQBOAFQASQBNAFAATwBTAD0AMAAgAEEATgBEACAARQBSAFIAXwBEAEEAVABFAEUATgBUAFMAVABSAEkAQwBUAEkATgBGAFAATQBTAEkAIABJAFMAIABOAFUATABMACAAQQBOAEQAIABFAFIAUgBfAEQAQQBUAEUAUwBPAFIAUwBUAFIASQBDAFQAUwBVAFAAUABNAFMASQAgAEkAUwAgAE4AVQBMAEwAIABHAFIATwBVAFAAIABCAFkAIABGAEkATgBFAFMAUwAsAE4AVQBNAFIAUwBBACAATwBSAEQARQBSACAAQgBZACAATgBVAE0AUgBTAEEA");
                try
                {
                    // The connection string comes from the field CwWqlorg90.
                    connection = new OleDbConnection((string)CwWqlorg90);
                    command = new OleDbCommand(query, connection);
                    OpenConnection(connection);
                    reader = (OleDbDataReader)ExecuteQueryReader(command);
                    while (ReadNextRecord(reader))
                    {
                        isEmpty = false;
                        string errorCodes = string.Empty;

                        // The null check uses ordinal 2 but the value is read by column name. The
                        // query's column order must therefore keep these two pointing at the same
                        // column. A null count is treated as 0 and adds no codes.
                        int usCount = IsFieldNull(reader, 2) ? 0 : ToInt(GetReaderValue(reader, StringDecoder.j("RQBSAFIAVQBTAA==")));
                        // Each unit of the count appends the decoded separator followed by code
                        // 20. A count of 3 appends three such pairs.
                        for (int i = 0; i < usCount; i++)
                        {
                            int code = 20;
                            errorCodes = (string)ConcatThree(errorCodes, StringDecoder.j("OwA="), code.ToString());
                        }

                        int indCount = IsFieldNull(reader, 3) ? 0 : ToInt(GetReaderValue(reader, StringDecoder.j("RQBSAFIASQBOAEQA")));
                        for (int i = 0; i < indCount; i++)
                        {
                            // The code written here is the current value of MaxFieldCount, not a
                            // fixed number.
                            int code = MaxFieldCount;
                            errorCodes = (string)ConcatThree(errorCodes, StringDecoder.j("OwA="), code.ToString());
                        }

                        int varCompCount = IsFieldNull(reader, 4) ? 0 : ToInt(GetReaderValue(reader, StringDecoder.j("RQBSAFIAVgBBAFIAQwBPAE0AUAA=")));
                        for (int i = 0; i < varCompCount; i++)
                        {
                            int code = 22;
                            errorCodes = (string)ConcatThree(errorCodes, StringDecoder.j("OwA="), code.ToString());
                        }

                        int seqCount = IsFieldNull(reader, 5) ? 0 : ToInt(GetReaderValue(reader, StringDecoder.j("RQBSAFIAUwBFAFEA")));
                        for (int i = 0; i < seqCount; i++)
                        {
                            int code = 23;
                            errorCodes = (string)ConcatThree(errorCodes, StringDecoder.j("OwA="), code.ToString());
                        }

                        int daysCount = IsFieldNull(reader, 6) ? 0 : ToInt(GetReaderValue(reader, StringDecoder.j("RQBSAFIATgBCAEoAUABNAFMASQA=")));
                        for (int i = 0; i < daysCount; i++)
                        {
                            int code = 24;
                            errorCodes = (string)ConcatThree(errorCodes, StringDecoder.j("OwA="), code.ToString());
                        }

                        // The total is the number of codes appended and is placed at the front.
                        // For example, counts 2, 0, 1, 0, 0 give "3" followed by separator+"20"
                        // twice and separator+"22" once.
                        int total = usCount + indCount + varCompCount + seqCount + daysCount;
                        errorCodes = (string)ConcatStrings(total.ToString(), errorCodes);
                        // The five values are, in order: a reader column, MajorVersion padded by
                        // PadLeftChars to width 2 with '0', MinorVersion padded to width 4, a
                        // second reader column padded to width 10, and the code string.
                        WriteFormattedLine(writer, StringDecoder.j("ewAwAH0AOwB7ADEAfQA7AHsAMgB9ADsAewAzAH0AOwB7ADQAfQA="), new object[]
                        {
                            GetReaderValue(reader, StringDecoder.j("RgBJAE4ARQBTAFMA")),
                            PadLeftChars(MajorVersion, 2, '0'),
                            PadLeftChars(MinorVersion, 4, '0'),
                            PadLeftChars(GetReaderValue(reader, StringDecoder.j("TgBVAE0AUgBTAEEA")).ToString(), 10, '0'),
                            errorCodes
                        });
                    }
                }
                finally
                {
                    // The reader is closed before the command is disposed and the connection
                    // closed, so each object is released before the one it depends on.
                    if (reader != null)
                    {
                        CloseDataReader(reader);
                    }
                    if (command != null)
                    {
                        DisposeComponent(command);
                    }
                    // Close is called only when the connection reports Open, so a failed Open
                    // skips the close.
                    if (connection != null && GetConnectionState(connection) == ConnectionState.Open)
                    {
                        CloseConnection(connection);
                    }
                }
                // The file is closed before any delete is tried. Setting writer to null keeps the
                // outer finally from closing it again.
                CloseWriter(writer);
                writer = null;
                // With no rows, the freshly truncated file would hold nothing, so it is removed
                // instead of left empty.
                if (isEmpty)
                {
                    DeleteFile(ConcatStrings(workDir, StringDecoder.j("XABzAGkAaQBwAHMAYwBvAHIAcgBlAHMAcABfAGUAcgByAC4AdAB4AHQA")));
                }
            }
            finally
            {
                // Covers exceptions thrown before the normal close, such as a failed query, so the
                // file handle is still released.
                if (writer != null)
                {
                    CloseWriter(writer);
                }
            }
        }
    }
}
