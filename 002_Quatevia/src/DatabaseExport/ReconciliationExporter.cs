/*
 * Writes fixed text files into the executable's folder, checks a positional argument array, and
 * exports per-row error codes from an OLE DB query to a text file. WriteTableScript and
 * WriteSchemaFile each create or overwrite the same path with their own fixed lines, so whichever
 * runs later decides the file's content. The two validators share one convention: -1 means too few
 * arguments, 1 means a bad value and 0 means the checked positions passed. ExportDatabaseReport
 * reads the connectionString, Month and Year members and deletes its output again when the query
 * returns no rows.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace DatabaseExport
{
    internal partial class ReconciliationExporter
    {
        private void WriteTableScript()
        {
            // The writer is declared outside the try so the finally block can close it if an
            // exception is thrown after it opens. The constructor's false argument means any
            // existing file is truncated, not appended to.
            StreamWriter writer = null;
            try
            {
                writer = new StreamWriter(Path.GetDirectoryName(Application.ExecutablePath) + Base64Strings.j("oXpyNHaNY30qgJZ0J3KyYrYo"), false, Encoding.Default);
                writer.WriteLine(Base64Strings.j(""));
                writer.WriteLine(Base64Strings.j(""));
                writer.WriteLine(Base64Strings.j("RgBvAHIAbQBhAHQAPQBEAGUAbABpAG0AaQB0AGUAZAAoADsAKQA="));
                writer.WriteLine(Base64Strings.j("TQBhAHgAUwBjAGEAbgBSAG8AdwBzAD0AMQAwAA=="));
                writer.WriteLine(Base64Strings.j("QwBoAGEAcgBhAGMAdABlAHIAUwBlAHQAPQBBAE4AUwBJAA=="));
                writer.WriteLine(Base64Strings.j("YwBvAGwAMQA9AEYASQBOAEUAUwBTACAAQwBoAGEAcgAgAFcAaQBkAHQAaAAgADkA"));
                writer.WriteLine(Base64Strings.j(""));
                writer.WriteLine(Base64Strings.j("YwBvAGwAMwA9AE4AVQBNAFIAUwBTACAAQwBoAGEAcgAgAFcAaQBkAHQAaAAgADIAMAA="));
                writer.WriteLine(Base64Strings.j("YwBvAGwANAA9AE4AVQBNAEEARABNACAAQwBoAGEAcgAgAFcAaQBkAHQAaAAgADIAMAA="));
                writer.WriteLine(Base64Strings.j("YwBvAGwANQA9AEQAQQBUAEUARQBOAFQAVQBNACAAQwBoAGEAcgAgAFcAaQBkAHQAaAAgADEAMAA="));
                writer.WriteLine(Base64Strings.j("YwBvAGwANgA9AEQAQQBUAEUAUwBPAFIAVQBNACAAQwBoAGEAcgAgAFcAaQBkAHQAaAAgADEAMAA="));
                writer.WriteLine(Base64Strings.j(""));
                writer.WriteLine(Base64Strings.j("YwBvAGwAOAA9AEMASABHAFQATwBUAFMATwBJAE4AVABFAEMASAAgAEkAbgB0AGUAZwBlAHIA"));
                writer.WriteLine(Base64Strings.j("YwBvAGwAOQA9AEMASABHAFQATwBUAFMATwBJAE4ARQBEAFIARQBMACAASQBuAHQAZQBnAGUAcgA="));
                writer.WriteLine(Base64Strings.j("YwBvAGwAMQAwAD0ASQBOAEMAQQBQAFMATwBJAE4AUwBIAFkARwAgAEkAbgB0AGUAZwBlAHIA"));
                writer.WriteLine(Base64Strings.j("YwBvAGwAMQAxAD0AQQBUAFQASQBOAFQARQBHAFAARQBBAFUAIABJAG4AdABlAGcAZQByAA=="));
                writer.WriteLine(Base64Strings.j("YwBvAGwAMQAyAD0AQQBMAFQARQBMAEkATQBVAFIARgBFAEMAIABJAG4AdABlAGcAZQByAA=="));
                writer.WriteLine(Base64Strings.j("YwBvAGwAMQAzAD0AQQBMAFQATQBPAEIAUABIAFkAIABJAG4AdABlAGcAZQByAA=="));
                writer.WriteLine(Base64Strings.j("YwBvAGwAMQA0AD0ASQBOAEMAQQBQAFAAQQBSAFQATwBUAEEATABJAE0AIABJAG4AdABlAGcAZQByAA=="));
                writer.WriteLine(Base64Strings.j("YwBvAGwAMQA1AD0ASQBTAE8ATABFAE0AUwBPAEMASQBBAEwAIABJAG4AdABlAGcAZQByAA=="));
                writer.WriteLine(Base64Strings.j("YwBvAGwAMQA2AD0AIABBAEwAVABPAFAARQBSAFAARQBOAFMARQBFACAASQBuAHQAZQBnAGUAcgA="));
                writer.WriteLine(Base64Strings.j("YwBvAGwAMQA3AD0AIABQAEUAUgBUAEUAUwBQAE8ASQBSACAASQBuAHQAZQBnAGUAcgA="));
                writer.WriteLine(Base64Strings.j("YwBvAGwAMQA4AD0AIABBAE4AWABJAEUAVABFAFAARQBVAFIAIABJAG4AdABlAGcAZQByAA=="));
                writer.WriteLine(Base64Strings.j("YwBvAGwAMQA5AD0AIABNAEEATgBRAFUARQBDAE8ATgBOAEEASQBTAFMAIABJAG4AdABlAGcAZQByAA=="));
                writer.WriteLine(Base64Strings.j("YwBvAGwAMgAwAD0AIABDAE8ATQBQAEwASQBDAFAATwBTAFQATwBQACAASQBuAHQAZQBnAGUAcgA="));
                writer.WriteLine(Base64Strings.j("YwBvAGwAMgAxAD0AIABEAE8AVQBMAEUAVQBSACAASQBuAHQAZQBnAGUAcgA="));
                writer.WriteLine(Base64Strings.j("YwBvAGwAMgAyAD0AIABFAFIAUgBfAE4AQgBDAEgAQQBNAFAAUwAgAEkAbgB0AGUAZwBlAHIA"));
                writer.WriteLine(Base64Strings.j("YwBvAGwAMgAzAD0AIABFAFIAUgBfAEYATwBSAE0AQQBUAEQAQQBUAEUAUwAgAEkAbgB0AGUAZwBlAHIA"));
                writer.WriteLine(Base64Strings.j("YwBvAGwAMgA0AD0AIABFAFIAUgBfAEQAQQBUAEUATgBUAFMAVQBQAEQAQQBUAEUAUwBPAFIAIABJAG4AdABlAGcAZQByAA=="));
                writer.WriteLine(Base64Strings.j("YwBvAGwAMgA1AD0AIABOAEIASgBPAFUAUgBTAF8AVQBTACAASQBuAHQAZQBnAGUAcgA="));
                writer.WriteLine(Base64Strings.j("YwBvAGwAMgA2AD0AIABFAFIAUgBfAFAAUgBFAFMATgBVAE0AQQBEAE0ATgBVAE0AUgBTAFMAIABJAG4AdABlAGcAZQByAA=="));
                writer.WriteLine(Base64Strings.j("YwBvAGwAMgA3AD0AIABFAFIAUgBfAEMATwBEAEUAVQBOAEkAVABFAFMATwBJAE4AUwBBAEIAUwAgAEkAbgB0AGUAZwBlAHIA"));
                writer.WriteLine(Base64Strings.j("YwBvAGwAMgA4AD0AIABFAFIAUgBfAEkATgBEAEkAQwBTAEkASQBQAFMAVgBBAEwARQBSAFIATwBOACAASQBuAHQAZQBnAGUAcgA="));
                writer.WriteLine(Base64Strings.j("YwBvAGwAMgA5AD0AIABFAFIAUgBfAFYAQQBSAEMATwBNAFAATABWAEEATABFAFIAUgBPAE4AIABJAG4AdABlAGcAZQByAA=="));
                writer.WriteLine(Base64Strings.j("YwBvAGwAMwAwAD0AIABOAFUATQBMAEkARwBOAEUAIABJAG4AdABlAGcAZQByAA=="));
                // On success the file is closed here, and the finally block closes it a second
                // time. Closing a StreamWriter again has no further effect, so only the exception
                // path relies on the finally block.
                writer.Close();
            }
            finally
            {
                if (writer != null)
                {
                    writer.Close();
                }
            }
        }

        /// <summary>
        /// Checks argument positions 7 to 9, counted from 1, so index - 1 is the array slot. Each
        /// position must exist, parse as an integer and be zero or more. It returns at the first
        /// failure. For example, with argumentCount 8, positions 7 and 8 are parsed, and position 9
        /// returns -1 because 8 &lt; 9.
        /// </summary>
        private int ValidateArgumentCount()
        {
            int value = 0;
            for (int index = 7; index <= 9; index++)
            {
                // Running out of arguments is reported as -1, which is kept separate from a bad
                // value (1) so the caller can tell the two apart.
                if (argumentCount < index)
                {
                    return -1;
                }
                // The element is cast to string, so each checked slot must hold a string or null.
                // A null string fails TryParse and gives 1.
                if (!int.TryParse((string)((object[])arguments)[index - 1], out value))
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
        /// Checks positions 10 up to MaxFieldCount, counted from 1. Blank entries are allowed; any
        /// other entry must be the integer 0, 1, 2 or 3. If MaxFieldCount is below 10, the loop
        /// never runs and the result is 0.
        /// </summary>
        private int ValidateArgumentRange()
        {
            int value = 0;
            for (int index = 10; index <= MaxFieldCount; index++)
            {
                if (argumentCount < index)
                {
                    return -1;
                }
                object argument = ((object[])arguments)[index - 1];
                // Convert.ToString turns a null object into an empty string, so both null and
                // empty slots are skipped rather than rejected.
                if (Convert.ToString(argument) == "")
                {
                    continue;
                }
                if (!int.TryParse((string)argument, out value))
                {
                    return 1;
                }
                // For example, "2" passes, while "4" or "-1" returns 1 right away, and later
                // positions are not checked.
                if (value != 0 && value != 1 && value != 2 && value != 3)
                {
                    return 1;
                }
            }
            return 0;
        }

        private void WriteSchemaFile()
        {
            StreamWriter writer = null;
            try
            {
                // Same target path expression as WriteTableScript, with truncation, so this call
                // replaces any file that method wrote.
                writer = new StreamWriter(Path.GetDirectoryName(Application.ExecutablePath) + Base64Strings.j("oXpyNHaNY30qgJZ0J3KyYrYo"), false, Encoding.Default);
                writer.WriteLine(Base64Strings.j(""));
                writer.WriteLine(Base64Strings.j(""));
                writer.WriteLine(Base64Strings.j("RgBvAHIAbQBhAHQAPQBEAGUAbABpAG0AaQB0AGUAZAAoADsAKQA="));
                writer.WriteLine(Base64Strings.j("TQBhAHgAUwBjAGEAbgBSAG8AdwBzAD0AMQAwAA=="));
                writer.WriteLine(Base64Strings.j("QwBoAGEAcgBhAGMAdABlAHIAUwBlAHQAPQBBAE4AUwBJAA=="));
                writer.WriteLine(Base64Strings.j("YwBvAGwAMQA9AE4AVQBNAEEARABNACAAQwBoAGEAcgAgAFcAaQBkAHQAaAAgADIAMAA="));
                writer.WriteLine(Base64Strings.j("YwBvAGwAMgA9AE4AVQBNAFIAUwBTACAAQwBoAGEAcgAgAFcAaQBkAHQAaAAgADIAMAA="));
                writer.WriteLine(Base64Strings.j("YwBvAGwAMwA9AE4AVQBNAFMARQBRAEUATgBRACAAQwBoAGEAcgAgAFcAaQBkAHQAaAAgADIAMAA="));
                writer.WriteLine(Base64Strings.j("YwBvAGwANAA9ACAARQBSAFIAXwBOAEIAQwBIAEEATQBQAFMAIABJAG4AdABlAGcAZQByAA=="));
                writer.WriteLine(Base64Strings.j("YwBvAGwANQA9ACAARQBSAFIAXwBQAFIARQBTAE4AVQBNAEEARABNAE4AVQBNAFIAUwBTACAASQBuAHQAZQBnAGUAcgA="));
                writer.WriteLine(Base64Strings.j("YwBvAGwANgA9ACAATgBVAE0ATABJAEcATgBFACAASQBuAHQAZQBnAGUAcgA="));
                writer.Close();
            }
            finally
            {
                if (writer != null)
                {
                    writer.Close();
                }
            }
        }

        /// <summary>
        /// Runs one grouped query and writes one formatted line for each result row. Each row's
        /// five count columns are turned into repeated codes 20 to 24, and their sum is placed in
        /// front of them. If no row is read, the file is deleted so that an empty output is never
        /// left behind.
        /// </summary>
        private void ExportDatabaseReport()
        {
            StreamWriter writer = null;
            OleDbConnection connection = null;
            OleDbCommand command = null;
            OleDbDataReader reader = null;
            string directory = Path.GetDirectoryName(Application.ExecutablePath);
            // Stays true until the first row is read. After the connection is cleaned up, it
            // decides whether the output file is removed.
            bool noRows = true;
            try
            {
                // The output file is opened before the connection. A failure while connecting or
                // querying still leaves the file on disk, because the delete step is then skipped.
                writer = new StreamWriter(directory + Base64Strings.j("XABzAGkAaQBwAHMAYwBvAHIAcgBlAHMAcABfAGUAcgByAC4AdAB4AHQA"), false, Encoding.Default);
                string query = Base64Strings.j("UwBFAEwARQBDAFQAIABGAEkATgBFAFMAUwAsAE4AVQBNAFIAUwBBACwAUwBVAE0AKABFAFIAUgBfAEMATwBEAEUAVQBOAEkAVABFAFMATwBJAE4AUwBBAEIAUwApACAAQQBTACAARQBSAFIAVQBTACwAUwBVAE0AKABFAFIAUgBfAEkATgBEAEkAQwBTAEkASQBQAFMAVgBBAEwARQBSAFIATwBOACkAIABBAFMAIABFAFIAUgBJAE4ARAAsAFMAVQBNACgARQBSAFIAXwBWAEEAUgBDAE8ATQBQAEwAVgBBAEwARQBSAFIATwBOACkAIABBAFMAIABFAFIAUgBWAEEAUgBDAE8ATQBQACwAUwBVAE0AKABFAFIAUgBfAFMARQBRAFUARQBOAEMARQBNAEUATgBUACkAIABBAFMAIABFAFIAUgBTAEUAUQAsAFMAVQBNACgARQBSAFIAXwBOAEIASgBPAFUAUgBTAFMASQBJAFAAUwBTAFUAUABOAEIASgBPAFUAUgBTAFAATQBTAEkAKQAgAEEAUwAgAEUAUgBSAE4AQgBKAFAATQBTAEkAIABGAFIATwBNACAAUwBJAEkAUABTAF8ARQBYAFAAIABXAEgARQBSAEUAIABFAFIAUgBfAE4AQgBDAEgAQQBNAFAAUwA9ADAAIABBAE4ARAAgAEUAUgBSAF8ARgBPAFIATQBBAFQARABBAFQARQBTAD0AMAAgAEEATgBEACAARQBSAFIAXwBEAEEAVABFAE4AVABTAFUAUABEAEEAVABFAFMATwBSAD0AMAAgAEEATgBEACAARQBSAFIAXwBQAFIARQBTAE4AVQBNAEEARABNAE4AVQBNAFIAUwBTAD0AMAAgAEEATgBEACAARQBSAFIAXwBGAEkATgBFAFMAUwBFAFIAUgBPAE4ATgBFACAASQBTACAATgBVAEwATAAgAEEATgBEACAARQBSAFIAXwBSAEEAVABUAEEAQwBIAE0ARQBOAFQASQBNAFAATwBTAD0AMAAgAEEATgBEACAARQBSAFIAXwBEAEEAVABFAEUATgBUAFMAVABSAEkAQwBUAEkATgBGAFAATQBTAEkAIABJAFMAIABOAFUATABMACAAQQBOAEQAIABFAFIAUgBfAEQAQQBUAEUAUwBPAFIAUwBUAFIASQBDAFQAUwBVAFAAUABNAFMASQAgAEkAUwAgAE4AVQBMAEwAIABHAFIATwBVAFAAIABCAFkAIABGAEkATgBFAFMAUwAsAE4AVQBNAFIAUwBBACAATwBSAEQARQBSACAAQgBZACAATgBVAE0AUgBTAEEA");
                try
                {
                    connection = new OleDbConnection((string)connectionString);
                    command = new OleDbCommand(query, connection);
                    connection.Open();
                    reader = command.ExecuteReader();
                    while (reader.Read())
                    {
                        noRows = false;
                        string errorCodes = string.Empty;

                        // Null checks use ordinals 2 to 6, while values are read by column name.
                        // The query's column order must therefore keep those names at exactly
                        // those positions. A null count is treated as 0.
                        int usCount = reader.IsDBNull(2) ? 0 : Convert.ToInt32(reader[Base64Strings.j("RQBSAFIAVQBTAA==")]);
                        for (int i = 0; i < usCount; i++)
                        {
                            // Adds one separator plus the code for each counted error, so a count
                            // of 2 gives the pair twice. A count of zero or below adds nothing.
                            errorCodes = errorCodes + Base64Strings.j("OwA=") + "20";
                        }

                        int indicatorCount = reader.IsDBNull(3) ? 0 : Convert.ToInt32(reader[Base64Strings.j("RQBSAFIASQBOAEQA")]);
                        for (int i = 0; i < indicatorCount; i++)
                        {
                            errorCodes = errorCodes + Base64Strings.j("OwA=") + "21";
                        }

                        int variableCount = reader.IsDBNull(4) ? 0 : Convert.ToInt32(reader[Base64Strings.j("RQBSAFIAVgBBAFIAQwBPAE0AUAA=")]);
                        for (int i = 0; i < variableCount; i++)
                        {
                            errorCodes = errorCodes + Base64Strings.j("OwA=") + "22";
                        }

                        int sequenceCount = reader.IsDBNull(5) ? 0 : Convert.ToInt32(reader[Base64Strings.j("RQBSAFIAUwBFAFEA")]);
                        for (int i = 0; i < sequenceCount; i++)
                        {
                            errorCodes = errorCodes + Base64Strings.j("OwA=") + "23";
                        }

                        int dayCount = reader.IsDBNull(6) ? 0 : Convert.ToInt32(reader[Base64Strings.j("RQBSAFIATgBCAEoAUABNAFMASQA=")]);
                        for (int i = 0; i < dayCount; i++)
                        {
                            errorCodes = errorCodes + Base64Strings.j("OwA=") + "24";
                        }

                        // Counts below zero would still lower this total even though they add no
                        // codes. For example, counts 2, 0, 1, 0 and 0 give a total of 3, and the
                        // result is "3" followed by separator+"20" twice and separator+"22" once.
                        int total = usCount + indicatorCount + variableCount + sequenceCount + dayCount;
                        errorCodes = total.ToString() + errorCodes;

                        // The format string takes five arguments in this order: a row column, the
                        // month padded to 2 digits (3 becomes "03"), the year padded to 4 digits,
                        // a second row column padded with zeros to 10 characters, and the code
                        // string. PadLeft only widens values and never shortens longer ones.
                        writer.WriteLine(
                            Base64Strings.j("ewAwAH0AOwB7ADEAfQA7AHsAMgB9ADsAewAzAH0AOwB7ADQAfQA="),
                            reader[Base64Strings.j("RgBJAE4ARQBTAFMA")],
                            Convert.ToString(Month).PadLeft(2, '0'),
                            Convert.ToString(Year).PadLeft(4, '0'),
                            reader[Base64Strings.j("TgBVAE0AUgBTAEEA")].ToString().PadLeft(10, '0'),
                            errorCodes);
                    }
                }
                finally
                {
                    // Reader, command and connection are released in this inner finally, in
                    // reverse order of creation. This runs before the writer is closed and before
                    // any decision to delete the file.
                    if (reader != null)
                    {
                        reader.Close();
                    }
                    if (command != null)
                    {
                        command.Dispose();
                    }
                    // The connection is closed only if Open succeeded. A failed Open leaves it in
                    // a non-open state with nothing to close.
                    if (connection != null && connection.State == ConnectionState.Open)
                    {
                        connection.Close();
                    }
                }
                writer.Close();
                // Setting the writer to null stops the outer finally from closing it again.
                // Closing it here first releases the file so File.Delete can remove it.
                writer = null;
                if (noRows)
                {
                    File.Delete(directory + Base64Strings.j("XABzAGkAaQBwAHMAYwBvAHIAcgBlAHMAcABfAGUAcgByAC4AdAB4AHQA"));
                }
            }
            finally
            {
                // Runs only when an exception skipped the normal close. The file is then left on
                // disk, whether or not it holds rows.
                if (writer != null)
                {
                    writer.Close();
                }
            }
        }
    }
}
