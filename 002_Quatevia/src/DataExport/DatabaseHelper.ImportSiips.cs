/*
 * Imports every file found in the directory named by Prefix, in the order CompareFileNames gives,
 * and reports on them. Each file is converted through Any2ansi. Every converted line is then
 * rewritten with a fixed set of check flags and its line number appended, loaded through AccesBD,
 * and copied into a working table tagged with the file's index. After all files are loaded, fixed
 * statements run against that table. An in-memory DataSet pass then groups rows by a numeric key
 * and flags whole groups or single rows, and the changes are sent back through an OleDb adapter.
 * Three queries then produce an output file of selected rows, summary counts and percentages in
 * the swOutput report, and a per-row list of error numbers in swOut, before ExportRecords runs.
 * The shared fields pendingValue, lastValue, cache, cacheCount, startIndex and endIndex carry
 * state between these steps.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Globalization;
using System.IO;
using System.Text;

using QUATEVIA.API.PP.UTILS;
using QUATEVIA.API.PP.UTILS.BD;

using commun;

namespace DataExport
{
    internal partial class DatabaseHelper
    {
        /// <summary>
        /// The NoInlining attribute keeps this method from being inlined into its callers, so it
        /// always appears as its own frame in stack traces.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ImportSiipsFiles()
        {
            // All five stream variables are declared outside both try blocks so the outer finally
            // can close whichever of them were opened when an exception interrupts the import part
            // way through.
            StreamWriter swOutput = null;
            StreamWriter swOut = null;
            StreamWriter swB = null;
            StreamReader srA = null;
            StreamWriter swA = null;
            // fileIndex is used before its increment as the position in pendingValue and after it
            // as the index stored with the file's rows. The first file therefore sits at position
            // 0 and is stored with index 1.
            int fileIndex = 0;

            // The outer try only guarantees cleanup. The inner try turns every failure, including
            // the OExceptions thrown below, into one wrapped OException.
            try
            {
                try
                {
                    // Every working file path below is built by appending a fixed suffix to this
                    // directory.
                    string workDir = (string)GetWorkDir(Config);
                    // swOutput is the report writer. The false argument truncates any existing
                    // file instead of appending, and it stays open until the outer finally.
                    swOutput = new StreamWriter((string)ConcatStrings(workDir, StringDecoder.Decode("")), false, (Encoding)GetDefaultEncoding());
                    DirectoryInfo dirPosteAssistante = new DirectoryInfo((string)Prefix);
                    // The search pattern is applied to the top level of the Prefix directory. The
                    // resulting array is both the work list and, once sorted, the source of each
                    // file's index.
                    FileInfo[] fileNamesArray = (FileInfo[])GetFilesByPattern(dirPosteAssistante, StringDecoder.Decode("KgAuACoA"));
                    // With no files, one message goes to the report and the method returns before
                    // any database work. The outer finally still closes swOutput.
                    if (GetArrayLength(fileNamesArray, 0) == 0)
                    {
                        WriteTextLine(swOutput, StringDecoder.Decode("QQB1AGMAdQBuACAAZgBpAGMAaABpAGUAcgAgAGQAYQBuAHMAIABsAGUAIAByAOkAcABlAHIAdABvAGkAcgBlACAAUwBJAEkAUABTAA=="));
                        return;
                    }
                    // The comparison delegate is cached in a field, so repeated runs on the same
                    // instance reuse one delegate instead of allocating a new one.
                    if (fileComparer == null)
                    {
                        fileComparer = new Comparison<FileInfo>(CompareFileNames);
                    }
                    // The sort order fixes which index each file gets. Changing CompareFileNames
                    // changes both the pendingValue positions and the stored indexes.
                    Array.Sort(fileNamesArray, fileComparer);
                    // One converter and one database helper are shared by every file in the loop
                    // and by the later statements.
                    Any2ansi lrAnyToAnsi = new Any2ansi();
                    AccesBD lrAccessDB = new AccesBD((string)ConnectionString);
                    // These two fixed actions run once, before the loop, so whatever they set up
                    // exists before the first per-file copy at the end of each iteration.
                    ExecuteAction(lrAccessDB, StringDecoder.Decode("RABSAE8AUAAgAFQAQQBCAEwARQAgAFMASQBJAFAAUwBfAEUAWABQAA=="));
                    ExecuteAction(lrAccessDB, StringDecoder.Decode("QwBSAEUAQQBUAEUAIABUAEEAQgBMAEUAIABTAEkASQBQAFMAXwBFAFgAUAAgACgASQBEAFMASQBJAFAAUwAgAEMATwBVAE4AVABFAFIALABOAFUATQBMAEkARwBOAEUAIABJAE4AVABFAEcARQBSACwASQBEAEYASQBDAEgASQBFAFIAIABJAE4AVABFAEcARQBSACwARgBJAE4ARQBTAFMAIABUAEUAWABUACgAOQApACwAVQBTACAAVABFAFgAVAAoADIAMAApACwATgBVAE0AUgBTAFMAIABUAEUAWABUACgAMgAwACkALABOAFUATQBBAEQATQAgAFQARQBYAFQAKAAyADAAKQAsACAATgBVAE0AUgBTAEEAIABMAE8ATgBHACwARABBAFQARQBFAE4AVABVAE0AIABUAEUAWABUACgAMQAwACkALABEAEEAVABFAFMATwBSAFUATQAgAFQARQBYAFQAKAAxADAAKQAsAE4AQgBKAE8AVQBSAFMAXwBVAFMAIABJAE4AVABFAEcARQBSACwAQwBIAEcAVABPAFQAUwBPAEkATgBCAEEAUwBFACAASQBOAFQARQBHAEUAUgAsAEMASABHAFQATwBUAFMATwBJAE4AVABFAEMASAAgAEkATgBUAEUARwBFAFIALABDAEgARwBUAE8AVABTAE8ASQBOAEUARABSAEUATAAgAEkATgBUAEUARwBFAFIALABJAE4AQwBBAFAAUwBPAEkATgBTAEgAWQBHACAASQBOAFQARQBHAEUAUgAsAEEAVABUAEkATgBUAEUARwBQAEUAQQBVACAASQBOAFQARQBHAEUAUgAsAEEATABUAEUATABJAE0AVQBSAEYARQBDACAASQBOAFQARQBHAEUAUgAsAEEATABUAE0ATwBCAFAASABZACAASQBOAFQARQBHAEUAUgAsAEkATgBDAEEAUABQAEEAUgBUAE8AVABBAEwASQBNACAASQBOAFQARQBHAEUAUgAsAEkAUwBPAEwARQBNAFMATwBDAEkAQQBMACAASQBOAFQARQBHAEUAUgAsAEEATABUAE8AUABFAFIAUABFAE4AUwBFAEUAIABJAE4AVABFAEcARQBSACwAUABFAFIAVABFAFMAUABPAEkAUgAgAEkATgBUAEUARwBFAFIALABBAE4AWABJAEUAVABFAFAARQBVAFIAIABJAE4AVABFAEcARQBSACwATQBBAE4AUQBVAEUAQwBPAE4ATgBBAEkAUwBTACAASQBOAFQARQBHAEUAUgAsAEMATwBNAFAATABJAEMAUABPAFMAVABPAFAAIABJAE4AVABFAEcARQBSACwARABPAFUATABFAFUAUgAgAEkATgBUAEUARwBFAFIALABFAFIAUgBfAE4AQgBDAEgAQQBNAFAAUwAgAEkATgBUAEUARwBFAFIALABFAFIAUgBfAEYATwBSAE0AQQBUAEQAQQBUAEUAUwAgAEkATgBUAEUARwBFAFIALABFAFIAUgBfAEQAQQBUAEUATgBUAFMAVQBQAEQAQQBUAEUAUwBPAFIAIABJAE4AVABFAEcARQBSACwARQBSAFIAXwBQAFIARQBTAE4AVQBNAEEARABNAE4AVQBNAFIAUwBTACAASQBOAFQARQBHAEUAUgAsAEUAUgBSAF8AQwBPAEQARQBVAE4ASQBUAEUAUwBPAEkATgBTAEEAQgBTACAASQBOAFQARQBHAEUAUgAsAEUAUgBSAF8ASQBOAEQASQBDAFMASQBJAFAAUwBWAEEATABFAFIAUgBPAE4AIABJAE4AVABFAEcARQBSACwARQBSAFIAXwBWAEEAUgBDAE8ATQBQAEwAVgBBAEwARQBSAFIATwBOACAASQBOAFQARQBHAEUAUgAsAEUAUgBSAF8ARgBJAE4ARQBTAFMARQBSAFIATwBOAE4ARQAgAEkATgBUAEUARwBFAFIALABFAFIAUgBfAFIAQQBUAFQAQQBDAEgATQBFAE4AVABJAE0AUABPAFMAIABJAE4AVABFAEcARQBSACwARQBSAFIAXwBEAEEAVABFAEUATgBUAFMAVABSAEkAQwBUAEkATgBGAFAATQBTAEkAIABJAE4AVABFAEcARQBSACwARQBSAFIAXwBEAEEAVABFAFMATwBSAFMAVABSAEkAQwBUAFMAVQBQAFAATQBTAEkAIABJAE4AVABFAEcARQBSACwARQBSAFIAXwBTAEUAUQBVAEUATgBDAEUATQBFAE4AVAAgAEkATgBUAEUARwBFAFIALABFAFIAUgBfAE4AQgBKAE8AVQBSAFMAUwBJAEkAUABTAFMAVQBQAE4AQgBKAE8AVQBSAFMAUABNAFMASQAgAEkATgBUAEUARwBFAFIAKQA="));
                    // WriteSchemaFile is called once, after the two setup actions and before the
                    // first ImportFile call.
                    WriteSchemaFile();
                    // Clearing pendingValue first keeps file names from an earlier run from
                    // shifting the positions that the error listing looks up by index.
                    ClearList(pendingValue);
                    foreach (FileInfo fileInfo in fileNamesArray)
                    {
                        // The file name is stored at the position equal to fileIndex before its
                        // increment. The lookup near the end subtracts one from the stored index
                        // to find it again.
                        InsertItem(pendingValue, fileIndex, GetFileName(fileInfo));
                        fileIndex++;
                        // The three counters are reset for each file and filled by reference by
                        // ConvertToAnsi. Only their sum is compared below.
                        long totalCount = 0L;
                        long secondErrorCount = 0L;
                        long firstErrorCount = 0L;
                        // A nonzero return from the conversion is treated as failure and stops the
                        // whole import with an OException naming the file.
                        if (ConvertToAnsi(lrAnyToAnsi, GetFullPath(fileInfo), ConcatStrings(workDir, StringDecoder.Decode("")), ConcatStrings(workDir, StringDecoder.Decode("")), true, 0, 150, ref totalCount, ref firstErrorCount, ref secondErrorCount) != 0)
                        {
                            throw new OException((string)ConcatStrings(StringDecoder.Decode("IABQAHIAbwBiAGwA6ABtAGUAIABkAGUAIABsAGUAYwB0AHUAcgBlACAAZAB1ACAAZgBpAGMAaABpAGUAcgAgAFMASQBJAFAAUwAgADoAIAA="), GetFileName(fileInfo)));
                        }
                        // A file is rejected when its two error counts add up to its total. For
                        // example, 40 total with 30 and 10 errors fails. A file with a total of 0
                        // and no errors also fails, because 0 equals 0.
                        if (secondErrorCount + firstErrorCount == totalCount)
                        {
                            throw new OException((string)ConcatStrings(StringDecoder.Decode("IABQAHIAbwBiAGwA6ABtAGUAIABkAGUAIABsAGUAYwB0AHUAcgBlACAAZAB1ACAAZgBpAGMAaABpAGUAcgAgAFMASQBJAFAAUwAgADoAIAA="), GetFileName(fileInfo)));
                        }
                        // The converted file is read and a rewritten copy written for each file.
                        // Both are closed before ImportFile reads the rewritten copy, so its
                        // buffered content is on disk by then.
                        srA = new StreamReader((string)ConcatStrings(workDir, StringDecoder.Decode("")), (Encoding)GetDefaultEncoding());
                        swA = new StreamWriter((string)ConcatStrings(workDir, StringDecoder.Decode("")), false, (Encoding)GetDefaultEncoding());
                        // lastValue, cache and cacheCount are shared fields. SumParsedValues and
                        // ValidateRows take no arguments and run after they are set for the
                        // current line.
                        lastValue = string.Empty;
                        cacheCount = 0;
                        // lineNumber counts every physical line, including the blank ones skipped
                        // below. The number appended to each written line therefore matches the
                        // line's position in the converted file.
                        int lineNumber = 0;
                        while ((lastValue = ReadLineText(srA)) != null)
                        {
                            lineNumber++;
                            // Blank lines are neither checked nor written, so they never reach the
                            // database.
                            if (GetStringLength(lastValue) == 0)
                            {
                                continue;
                            }
                            // cache keeps the original split fields. The padding and trimming
                            // below change only lastValue, so every later check reads the line's
                            // original fields through cache and cacheCount.
                            cache = SplitText(lastValue, new char[] { ';' });
                            cacheCount = GetArrayLength(cache, 0);
                            // The line is normalised to the expected field count and followed by a
                            // flag. Short lines get a padded piece sized from MaxFieldCount -
                            // cacheCount plus one flag piece. Over-long lines are trimmed and get
                            // the same flag piece. Exact lines get the other flag piece.
                            if (cacheCount < MaxFieldCount)
                            {
                                lastValue = ConcatStrings(lastValue, PadRightChars(StringDecoder.Decode("OwA="), MaxFieldCount - cacheCount, ';'));
                                lastValue = ConcatStrings(lastValue, StringDecoder.Decode("OwA="));
                                lastValue = ConcatStrings(lastValue, StringDecoder.Decode("MQA="));
                            }
                            else if (cacheCount > MaxFieldCount)
                            {
                                // Fields 0 to 19 are joined, each followed by the same separator
                                // piece, and field 20 is appended last. Exactly 21 fields remain,
                                // so a line of 25 fields loses fields 21 to 24.
                                string text4 = string.Empty;
                                for (int i = 0; i < 20; i++)
                                {
                                    text4 = (string)ConcatThree(text4, ((object[])cache)[i], StringDecoder.Decode("OwA="));
                                }
                                text4 = (string)ConcatStrings(text4, ((object[])cache)[20]);
                                lastValue = text4;
                                lastValue = ConcatStrings(lastValue, StringDecoder.Decode("OwA="));
                                lastValue = ConcatStrings(lastValue, StringDecoder.Decode("MQA="));
                            }
                            else
                            {
                                lastValue = ConcatStrings(lastValue, StringDecoder.Decode("OwA="));
                                lastValue = ConcatStrings(lastValue, StringDecoder.Decode("MAA="));
                            }
                            // flag becomes true only when both date fields parse. A failed
                            // TryParseExact sets its out value to DateTime.MinValue, so the
                            // GetToday defaults survive only for a date that is never parsed.
                            bool flag = false;
                            DateTime dateEntry = GetToday();
                            DateTime dateExit = GetToday();
                            // Field 4 is parsed first with the fixed exact format and
                            // fallbackValue as the format provider. Field 5 is examined only if
                            // field 4 parsed.
                            if (cacheCount >= 5)
                            {
                                if (!DateTime.TryParseExact((string)((object[])cache)[4], StringDecoder.Decode("ZABkAC8ATQBNAC8AeQB5AHkAeQA="), (IFormatProvider)fallbackValue, DateTimeStyles.None, out dateEntry))
                                {
                                    lastValue = ConcatStrings(lastValue, StringDecoder.Decode("OwA="));
                                    lastValue = ConcatStrings(lastValue, StringDecoder.Decode("MQA="));
                                }
                                else if (cacheCount >= 6)
                                {
                                    if (!DateTime.TryParseExact((string)((object[])cache)[5], StringDecoder.Decode("ZABkAC8ATQBNAC8AeQB5AHkAeQA="), (IFormatProvider)fallbackValue, DateTimeStyles.None, out dateExit))
                                    {
                                        lastValue = ConcatStrings(lastValue, StringDecoder.Decode("OwA="));
                                        lastValue = ConcatStrings(lastValue, StringDecoder.Decode("MQA="));
                                    }
                                    else
                                    {
                                        lastValue = ConcatStrings(lastValue, StringDecoder.Decode("OwA="));
                                        lastValue = ConcatStrings(lastValue, StringDecoder.Decode("MAA="));
                                        flag = true;
                                    }
                                }
                                else
                                {
                                    lastValue = ConcatStrings(lastValue, StringDecoder.Decode("OwA="));
                                }
                            }
                            else
                            {
                                lastValue = ConcatStrings(lastValue, StringDecoder.Decode("OwA="));
                            }
                            // The next columns always receive two separator pieces. Without two
                            // valid dates both columns stay empty. With an entry later than the
                            // exit, one marker goes in the first column and the second stays
                            // empty. Otherwise the other marker goes in and the day count follows.
                            if (!flag)
                            {
                                lastValue = ConcatStrings(lastValue, StringDecoder.Decode("OwA="));
                                lastValue = ConcatStrings(lastValue, StringDecoder.Decode("OwA="));
                            }
                            else if (dateEntry.CompareTo(dateExit) > 0)
                            {
                                lastValue = ConcatStrings(lastValue, StringDecoder.Decode("OwA="));
                                lastValue = ConcatStrings(lastValue, StringDecoder.Decode("MQA="));
                                lastValue = ConcatStrings(lastValue, StringDecoder.Decode("OwA="));
                            }
                            else
                            {
                                lastValue = ConcatStrings(lastValue, StringDecoder.Decode("OwA="));
                                lastValue = ConcatStrings(lastValue, StringDecoder.Decode("MAA="));
                                lastValue = ConcatStrings(lastValue, StringDecoder.Decode("OwA="));
                                // The span from SubtractDates(dateExit, dateEntry) is truncated to
                                // whole days by the int cast. A span of ten days writes 10, and
                                // two equal dates write 0.
                                TimeSpan timeSpan = SubtractDates(dateExit, dateEntry);
                                lastValue = ConcatStrings(lastValue, ((int)timeSpan.TotalDays).ToString());
                            }
                            // Fields 2 and 3 share one column. A non-empty field 2 decides on its
                            // own. Otherwise field 3 picks between the two markers, and a line too
                            // short to hold field 3 gets only the separator piece.
                            if (cacheCount >= 3)
                            {
                                if (AreDifferent(((object[])cache)[2], ""))
                                {
                                    lastValue = ConcatStrings(lastValue, StringDecoder.Decode("OwA="));
                                    lastValue = ConcatStrings(lastValue, StringDecoder.Decode("MAA="));
                                }
                                else if (cacheCount >= 4)
                                {
                                    if (AreDifferent(((object[])cache)[3], ""))
                                    {
                                        lastValue = ConcatStrings(lastValue, StringDecoder.Decode("OwA="));
                                        lastValue = ConcatStrings(lastValue, StringDecoder.Decode("MAA="));
                                    }
                                    else
                                    {
                                        lastValue = ConcatStrings(lastValue, StringDecoder.Decode("OwA="));
                                        lastValue = ConcatStrings(lastValue, StringDecoder.Decode("MQA="));
                                    }
                                }
                                else
                                {
                                    lastValue = ConcatStrings(lastValue, StringDecoder.Decode("OwA="));
                                }
                            }
                            else
                            {
                                lastValue = ConcatStrings(lastValue, StringDecoder.Decode("OwA="));
                            }
                            // Field 1 alone decides this column. A line with a single field gets
                            // the separator piece with no marker.
                            if (cacheCount >= 2)
                            {
                                if (AreDifferent(((object[])cache)[1], ""))
                                {
                                    lastValue = ConcatStrings(lastValue, StringDecoder.Decode("OwA="));
                                    lastValue = ConcatStrings(lastValue, StringDecoder.Decode("MAA="));
                                }
                                else
                                {
                                    lastValue = ConcatStrings(lastValue, StringDecoder.Decode("OwA="));
                                    lastValue = ConcatStrings(lastValue, StringDecoder.Decode("MQA="));
                                }
                            }
                            else
                            {
                                lastValue = ConcatStrings(lastValue, StringDecoder.Decode("OwA="));
                            }
                            // SumParsedValues has three outcomes. -1 leaves the column empty after
                            // its separator, 0 writes one marker, and any other value writes the
                            // other marker.
                            int checkResult = SumParsedValues();
                            if (checkResult == -1)
                            {
                                lastValue = ConcatStrings(lastValue, StringDecoder.Decode("OwA="));
                            }
                            else if (checkResult == 0)
                            {
                                lastValue = ConcatStrings(lastValue, StringDecoder.Decode("OwA="));
                                lastValue = ConcatStrings(lastValue, StringDecoder.Decode("MAA="));
                            }
                            else
                            {
                                lastValue = ConcatStrings(lastValue, StringDecoder.Decode("OwA="));
                                lastValue = ConcatStrings(lastValue, StringDecoder.Decode("MQA="));
                            }
                            // ValidateRows uses the same three-way mapping as SumParsedValues,
                            // with -1 leaving the column empty.
                            checkResult = ValidateRows();
                            if (checkResult == -1)
                            {
                                lastValue = ConcatStrings(lastValue, StringDecoder.Decode("OwA="));
                            }
                            else if (checkResult == 0)
                            {
                                lastValue = ConcatStrings(lastValue, StringDecoder.Decode("OwA="));
                                lastValue = ConcatStrings(lastValue, StringDecoder.Decode("MAA="));
                            }
                            else
                            {
                                lastValue = ConcatStrings(lastValue, StringDecoder.Decode("OwA="));
                                lastValue = ConcatStrings(lastValue, StringDecoder.Decode("MQA="));
                            }
                            // The physical line number closes every rewritten line, after all
                            // check columns.
                            lastValue = ConcatThree(lastValue, StringDecoder.Decode("OwA="), lineNumber.ToString());
                            WriteTextLine(swA, lastValue);
                        }
                        CloseWriter(swA);
                        CloseReader(srA);
                        // The rewritten file is loaded into a fixed table name, with 1 as the last
                        // argument. A false return stops the import with an OException naming the
                        // file.
                        if (!ImportFile(lrAccessDB, ConcatStrings(workDir, StringDecoder.Decode("")), StringDecoder.Decode("UwBJAEkAUABTAF8ASQBNAFAA"), 1))
                        {
                            throw new OException((string)ConcatStrings(StringDecoder.Decode("UAByAG8AYgBsAOgAbQBlACAAbABvAHIAcwAgAGQAZQAgAGwAJwBpAG0AcABvAHIAdABhAHQAaQBvAG4AIABkAGEAbgBzACAAbABhACAAYgBhAHMAZQAgAGQAdQAgAGYAaQBjAGgAaQBlAHIAcwAgAFMASQBJAFAAUwAgAA=="), GetFileName(fileInfo)));
                        }
                        // The fixed statement text is split around fileIndex, so every row copied
                        // for this file carries its index (1 for the first file). The copy runs
                        // once per file, after that file's load.
                        ExecuteAction(lrAccessDB, ConcatObjects(StringDecoder.Decode("SQBOAFMARQBSAFQAIABJAE4AVABPACAAUwBJAEkAUABTAF8ARQBYAFAAIABTAEUATABFAEMAVAAgAE4AVQBNAEwASQBHAE4ARQAsAA=="), fileIndex, StringDecoder.Decode("IABBAFMAIABJAEQARgBJAEMASABJAEUAUgAsAEYASQBOAEUAUwBTACwAVQBTACwAVABSAEkATQAoAFMASQBJAFAAUwBfAEkATQBQAC4ATgBVAE0AUgBTAFMAKQAgAEEAUwAgAE4AVQBNAFIAUwBTACwAVABSAEkATQAoAFMASQBJAFAAUwBfAEkATQBQAC4ATgBVAE0AQQBEAE0AKQAgAEEAUwAgAE4AVQBNAEEARABNACwATgBVAEwATAAgAEEAUwAgAE4AVQBNAFIAUwBBACwARABBAFQARQBFAE4AVABVAE0ALABEAEEAVABFAFMATwBSAFUATQAsAE4AQgBKAE8AVQBSAFMAXwBVAFMALABDAEgARwBUAE8AVABTAE8ASQBOAEIAQQBTAEUALABDAEgARwBUAE8AVABTAE8ASQBOAFQARQBDAEgALABDAEgARwBUAE8AVABTAE8ASQBOAEUARABSAEUATAAsAEkATgBDAEEAUABTAE8ASQBOAFMASABZAEcALABBAFQAVABJAE4AVABFAEcAUABFAEEAVQAsAEEATABUAEUATABJAE0AVQBSAEYARQBDACwAQQBMAFQATQBPAEIAUABIAFkALABJAE4AQwBBAFAAUABBAFIAVABPAFQAQQBMAEkATQAsAEkAUwBPAEwARQBNAFMATwBDAEkAQQBMACwAQQBMAFQATwBQAEUAUgBQAEUATgBTAEUARQAsAFAARQBSAFQARQBTAFAATwBJAFIALABBAE4AWABJAEUAVABFAFAARQBVAFIALABNAEEATgBRAFUARQBDAE8ATgBOAEEASQBTAFMALABDAE8ATQBQAEwASQBDAFAATwBTAFQATwBQACwARABPAFUATABFAFUAUgAgACwARQBSAFIAXwBOAEIAQwBIAEEATQBQAFMALABFAFIAUgBfAEYATwBSAE0AQQBUAEQAQQBUAEUAUwAsAEUAUgBSAF8ARABBAFQARQBOAFQAUwBVAFAARABBAFQARQBTAE8AUgAsAEUAUgBSAF8AUABSAEUAUwBOAFUATQBBAEQATQBOAFUATQBSAFMAUwAsAEUAUgBSAF8AQwBPAEQARQBVAE4ASQBUAEUAUwBPAEkATgBTAEEAQgBTACwARQBSAFIAXwBJAE4ARABJAEMAUwBJAEkAUABTAFYAQQBMAEUAUgBSAE8ATgAsAEUAUgBSAF8AVgBBAFIAQwBPAE0AUABMAFYAQQBMAEUAUgBSAE8ATgAsAE4AVQBMAEwAIABBAFMAIABFAFIAUgBfAEYASQBOAEUAUwBTAEUAUgBSAE8ATgBOAEUALABOAFUATABMACAAQQBTACAARQBSAFIAXwBSAEEAVABUAEEAQwBIAE0ARQBOAFQASQBNAFAATwBTACwATgBVAEwATAAgAEEAUwAgAEUAUgBSAF8ARABBAFQARQBFAE4AVABTAFQAUgBJAEMAVABJAE4ARgBQAE0AUwBJACwATgBVAEwATAAgAEEAUwAgAEUAUgBSAF8ARABBAFQARQBTAE8AUgBTAFQAUgBJAEMAVABTAFUAUABQAE0AUwBJACwATgBVAEwATAAgAEEAUwAgAEUAUgBSAF8AUwBFAFEAVQBFAE4AQwBFAE0ARQBOAFQALABOAFUATABMACAAQQBTACAARQBSAFIAXwBOAEIASgBPAFUAUgBTAFMASQBJAFAAUwBTAFUAUABOAEIASgBPAFUAUgBTAFAATQBTAEkAIABGAFIATwBNACAAUwBJAEkAUABTAF8ASQBNAFAAIAA=")));
                    }
                    // FirstPart is embedded in the statement text with each single quote doubled,
                    // the standard way to keep an apostrophe inside an SQL string literal from
                    // ending it.
                    ExecuteAction(lrAccessDB, ConcatThree(StringDecoder.Decode("VQBQAEQAQQBUAEUAIABTAEkASQBQAFMAXwBFAFgAUAAgAFMARQBUACAARQBSAFIAXwBGAEkATgBFAFMAUwBFAFIAUgBPAE4ATgBFAD0AMQAgAFcASABFAFIARQAgAEYASQBOAEUAUwBTACAASQBTACAATgBVAEwATAAgAE8AUgAgAEYASQBOAEUAUwBTADwAPgAnAA=="), Convert.ToString((object)FirstPart).Replace("'", "''"), StringDecoder.Decode("JwA=")));
                    // These fixed statements run once, after every file has been copied, and in
                    // the order shown, before the in-memory pass reads the table.
                    ExecuteAction(lrAccessDB, StringDecoder.Decode("VQBQAEQAQQBUAEUAIABTAEkASQBQAFMAXwBFAFgAUAAsAFIAUwBBAF8AQQBEAE0AIABTAEUAVAAgAFMASQBJAFAAUwBfAEUAWABQAC4ATgBVAE0AUgBTAEEAPQBSAFMAQQBfAEEARABNAC4ATgBPAFIAUwBBACwAUwBJAEkAUABTAF8ARQBYAFAALgBFAFIAUgBfAFIAQQBUAFQAQQBDAEgATQBFAE4AVABJAE0AUABPAFMAPQAwACAAVwBIAEUAUgBFACAAKABFAFIAUgBfAEYASQBOAEUAUwBTAEUAUgBSAE8ATgBOAEUAIABJAFMAIABOAFUATABMACkAIABBAE4ARAAgACgAVABSAEkATQAoAFIAUwBBAF8AQQBEAE0ALgBOAE8AUgBTAFMAKQA9AFMASQBJAFAAUwBfAEUAWABQAC4ATgBVAE0AUgBTAFMAKQA="));
                    ExecuteAction(lrAccessDB, StringDecoder.Decode("VQBQAEQAQQBUAEUAIABTAEkASQBQAFMAXwBFAFgAUAAgAFMARQBUACAAUwBJAEkAUABTAF8ARQBYAFAALgBFAFIAUgBfAFIAQQBUAFQAQQBDAEgATQBFAE4AVABJAE0AUABPAFMAPQAxACAAVwBIAEUAUgBFACAAKABFAFIAUgBfAEYASQBOAEUAUwBTAEUAUgBSAE8ATgBOAEUAIABJAFMAIABOAFUATABMACkAIABBAE4ARAAgACgAUwBJAEkAUABTAF8ARQBYAFAALgBFAFIAUgBfAFIAQQBUAFQAQQBDAEgATQBFAE4AVABJAE0AUABPAFMAIABJAFMAIABOAFUATABMACkAIABBAE4ARAAgAEkARABTAEkASQBQAFMAIABJAE4AKABTAEUATABFAEMAVAAgAEkARABTAEkASQBQAFMAIABGAFIATwBNACAAUwBJAEkAUABTAF8ARQBYAFAAIABTACAATABFAEYAVAAgAEoATwBJAE4AIABSAFMAQQBfAEEARABNACAAUgAgAE8ATgAgAFMALgBOAFUATQBBAEQATQAgAD0AIABSAC4AQQBEAE0ATgBPAFMARQBKACAAVwBIAEUAUgBFACAAUgAuAEEARABNAE4ATwBTAEUASgAgAEkAUwAgAE4AVQBMAEwAKQA="));
                    ExecuteAction(lrAccessDB, StringDecoder.Decode("VQBQAEQAQQBUAEUAIABTAEkASQBQAFMAXwBFAFgAUAAgAFMARQBUACAAUwBJAEkAUABTAF8ARQBYAFAALgBFAFIAUgBfAFIAQQBUAFQAQQBDAEgATQBFAE4AVABJAE0AUABPAFMAPQAxACAAVwBIAEUAUgBFACAAKABFAFIAUgBfAEYASQBOAEUAUwBTAEUAUgBSAE8ATgBOAEUAIABJAFMAIABOAFUATABMACkAIABBAE4ARAAgACgAUwBJAEkAUABTAF8ARQBYAFAALgBFAFIAUgBfAFIAQQBUAFQAQQBDAEgATQBFAE4AVABJAE0AUABPAFMAIABJAFMAIABOAFUATABMACkAIABBAE4ARAAgAEkARABTAEkASQBQAFMAIABJAE4AKABTAEUATABFAEMAVAAgAEkARABTAEkASQBQAFMAIABGAFIATwBNACAAUwBJAEkAUABTAF8ARQBYAFAAIABTACAASQBOAE4ARQBSACAASgBPAEkATgAgAFIAUwBBAF8AQQBEAE0AIABSACAATwBOACAAUwAuAE4AVQBNAEEARABNACAAPQAgAFIALgBBAEQATQBOAE8AUwBFAEoAIABHAFIATwBVAFAAIABCAFkAIABTAC4ASQBEAFMASQBJAFAAUwAgAEgAQQBWAEkATgBHACAAQwBPAFUATgBUACgAKgApAD4AMQApAA=="));
                    ExecuteAction(lrAccessDB, StringDecoder.Decode("VQBQAEQAQQBUAEUAIABTAEkASQBQAFMAXwBFAFgAUAAsAFIAUwBBAF8AQQBEAE0AIABTAEUAVAAgAFMASQBJAFAAUwBfAEUAWABQAC4ATgBVAE0AUgBTAEEAPQBSAFMAQQBfAEEARABNAC4ATgBPAFIAUwBBACwAUwBJAEkAUABTAF8ARQBYAFAALgBOAFUATQBSAFMAUwA9AFIAUwBBAF8AQQBEAE0ALgBOAE8AUgBTAFMALABTAEkASQBQAFMAXwBFAFgAUAAuAEUAUgBSAF8AUgBBAFQAVABBAEMASABNAEUATgBUAEkATQBQAE8AUwA9ADAAIABXAEgARQBSAEUAIAAoAEUAUgBSAF8ARgBJAE4ARQBTAFMARQBSAFIATwBOAE4ARQAgAEkAUwAgAE4AVQBMAEwAKQAgAEEATgBEACAAKABTAEkASQBQAFMAXwBFAFgAUAAuAEUAUgBSAF8AUgBBAFQAVABBAEMASABNAEUATgBUAEkATQBQAE8AUwAgAEkAUwAgAE4AVQBMAEwAKQAgAEEATgBEACAAKABSAFMAQQBfAEEARABNAC4AQQBEAE0ATgBPAFMARQBKAD0AUwBJAEkAUABTAF8ARQBYAFAALgBOAFUATQBBAEQATQApAA=="));
                    ExecuteAction(lrAccessDB, StringDecoder.Decode("VQBQAEQAQQBUAEUAIABTAEkASQBQAFMAXwBFAFgAUAAsAFIAUwBBAF8AQQBEAE0AIABTAEUAVAAgAFMASQBJAFAAUwBfAEUAWABQAC4ARQBSAFIAXwBEAEEAVABFAEUATgBUAFMAVABSAEkAQwBUAEkATgBGAFAATQBTAEkAPQAxACAAVwBIAEUAUgBFACAAUwBJAEkAUABTAF8ARQBYAFAALgBOAFUATQBSAFMAQQAgAEkAUwAgAE4ATwBUACAATgBVAEwATAAgAEEATgBEACAAUwBJAEkAUABTAF8ARQBYAFAALgBOAFUATQBSAFMAQQA9AFIAUwBBAF8AQQBEAE0ALgBOAE8AUgBTAEEAIABBAE4ARAAgAEUAUgBSAF8ARgBPAFIATQBBAFQARABBAFQARQBTAD0AMAAgAEEATgBEACAAKABDAFYARABhAHQAZQAoAFMASQBJAFAAUwBfAEUAWABQAC4ARABBAFQARQBFAE4AVABVAE0AKQA8AEMAVgBEAGEAdABlACgAUgBTAEEAXwBBAEQATQAuAEQAQQBUAEUATgBUACkAKQA="));
                    ExecuteAction(lrAccessDB, StringDecoder.Decode("VQBQAEQAQQBUAEUAIABTAEkASQBQAFMAXwBFAFgAUAAsAFIAUwBBAF8AQQBEAE0AIABTAEUAVAAgAFMASQBJAFAAUwBfAEUAWABQAC4ARQBSAFIAXwBEAEEAVABFAFMATwBSAFMAVABSAEkAQwBUAFMAVQBQAFAATQBTAEkAPQAxACAAVwBIAEUAUgBFACAAUwBJAEkAUABTAF8ARQBYAFAALgBOAFUATQBSAFMAQQAgAEkAUwAgAE4ATwBUACAATgBVAEwATAAgAEEATgBEACAAUwBJAEkAUABTAF8ARQBYAFAALgBOAFUATQBSAFMAQQA9AFIAUwBBAF8AQQBEAE0ALgBOAE8AUgBTAEEAIABBAE4ARAAgAEUAUgBSAF8ARgBPAFIATQBBAFQARABBAFQARQBTAD0AMAAgAEEATgBEACAAKABDAFYARABhAHQAZQAoAFMASQBJAFAAUwBfAEUAWABQAC4ARABBAFQARQBTAE8AUgBVAE0AKQA+AEMAVgBEAGEAdABlACgAUgBTAEEAXwBBAEQATQAuAEQAQQBUAFMATwBSACkAKQA="));

                    // The connection, adapter, reader and command are declared outside the try so
                    // the finally below can release whatever was created.
                    OleDbConnection lrOleDbConnection = null;
                    OleDbDataAdapter lrDataAdapter = null;
                    OleDbDataReader lrOleDbRdRSA = null;
                    OleDbCommand cmdTempSELECTRSA = null;
                    try
                    {
                        lrOleDbConnection = new OleDbConnection((string)ConnectionString);
                        // The adapter's select text defines both the rows loaded into the DataSet
                        // and the order in which the grouping loop sees them.
                        lrDataAdapter = new OleDbDataAdapter(StringDecoder.Decode("UwBFAEwARQBDAFQAIAAqACAARgBSAE8ATQAgAFMASQBJAFAAUwBfAEUAWABQACAAVwBIAEUAUgBFACAAUwBJAEkAUABTAF8ARQBYAFAALgBOAFUATQBSAFMAQQAgAEkAUwAgAE4ATwBUACAATgBVAEwATAAgAEEATgBEACAARQBSAFIAXwBGAE8AUgBNAEEAVABEAEEAVABFAFMAPQAwACAATwBSAEQARQBSACAAQgBZACAATgBVAE0AUgBTAEEALABDAFYARABhAHQAZQAoAEQAQQBUAEUARQBOAFQAVQBNACkALABDAFYARABhAHQAZQAoAEQAQQBUAEUAUwBPAFIAVQBNACkA"), lrOleDbConnection);
                        // OleDb binds parameters by position, not by name. The three AddParameter
                        // calls must therefore stay in the order of the placeholders in this
                        // update text. Their source column names tie each parameter to a DataRow
                        // column, so each update carries that row's current values.
                        SetUpdateCommand(lrDataAdapter, new OleDbCommand(StringDecoder.Decode("VQBQAEQAQQBUAEUAIABTAEkASQBQAFMAXwBFAFgAUAAgAFMARQBUACAARQBSAFIAXwBTAEUAUQBVAEUATgBDAEUATQBFAE4AVAAgAD0AIAA/ACwAIABFAFIAUgBfAE4AQgBKAE8AVQBSAFMAUwBJAEkAUABTAFMAVQBQAE4AQgBKAE8AVQBSAFMAUABNAFMASQAgAD0AIAA/ACAAVwBIAEUAUgBFACAASQBEAFMASQBJAFAAUwAgAD0AIAA/AA=="), lrOleDbConnection));
                        AddParameter(GetParameters(GetUpdateCommand(lrDataAdapter)), StringDecoder.Decode("RQBSAFIAXwBTAEUAUQBVAEUATgBDAEUATQBFAE4AVAA="), OleDbType.Integer, 0, StringDecoder.Decode("RQBSAFIAXwBTAEUAUQBVAEUATgBDAEUATQBFAE4AVAA="));
                        AddParameter(GetParameters(GetUpdateCommand(lrDataAdapter)), StringDecoder.Decode("RQBSAFIAXwBOAEIASgBPAFUAUgBTAFMASQBJAFAAUwBTAFUAUABOAEIASgBPAFUAUgBTAFAATQBTAEkA"), OleDbType.Integer, 0, StringDecoder.Decode("RQBSAFIAXwBOAEIASgBPAFUAUgBTAFMASQBJAFAAUwBTAFUAUABOAEIASgBPAFUAUgBTAFAATQBTAEkA"));
                        AddParameter(GetParameters(GetUpdateCommand(lrDataAdapter)), StringDecoder.Decode("SQBEAFMASQBJAFAAUwA="), OleDbType.Integer, 0, StringDecoder.Decode("SQBEAFMASQBJAFAAUwA="));
                        // Fill opens and closes the connection itself when it starts closed, so
                        // the connection is still closed when the grouping loop begins.
                        DataSet edSet = new DataSet();
                        FillDataSet(lrDataAdapter, edSet, StringDecoder.Decode(""));
                        // The grouping state covers the current group's key (groupRsa), its rows,
                        // its cumulated day total, and the last date seen in it (timeTBigDate). A
                        // group ends when the next row's key differs or the input runs out.
                        bool isFirstGroup = true;
                        int groupRsa = 0;
                        int rowRsa = 0;
                        int cumulatedDays = 0;
                        int lrIntNbJourAEcart = 0;
                        DateTime timeTBigDate = GetNow();
                        DateTime timeTSearchDateBefore = GetNow();
                        DateTime timeTSearchDateMax = GetNow();
                        List<DataRow> groupRows = new List<DataRow>();
                        DataRow currentRow = null;
                        bool isEnd = false;
                        // The table name passed here must match the one given to Fill and
                        // UpdateDataSet, or the loop and the update would read a different table.
                        DataTable rgi_DataTable = (DataTable)GetTableByName(GetTables(edSet), StringDecoder.Decode(""));
                        int rowCount = GetCount(GetRows(rgi_DataTable));
                        // The loop runs one extra time past the last row. That iteration only sets
                        // isEnd, which forces the final group to be evaluated before the break.
                        // With no rows at all, the single iteration finds isFirstGroup still true,
                        // evaluates nothing and breaks.
                        for (int i = 0; i < rowCount + 1; i++)
                        {
                            if (i < rowCount)
                            {
                                currentRow = (DataRow)GetRowAt(GetRows(rgi_DataTable), i);
                                rowRsa = ParseInt(GetFieldValue(currentRow, StringDecoder.Decode("TgBVAE0AUgBTAEEA")).ToString());
                            }
                            else
                            {
                                isEnd = true;
                            }
                            // A new group starts on the first row, at the end sentinel, or
                            // whenever the key changes. The previous group is judged first, then
                            // the current row opens the next group.
                            if (isFirstGroup || isEnd || rowRsa != groupRsa)
                            {
                                if (!isFirstGroup)
                                {
                                    // The group's key is appended to a fixed query text to look up
                                    // two dates for that key. The connection is opened on the
                                    // first lookup and reused, still open, for every later group.
                                    cmdTempSELECTRSA = new OleDbCommand((string)ConcatValues(StringDecoder.Decode("cwBlAGwAZQBjAHQAIABEAEEAVABFAE4AVAAsAEQAQQBUAFMATwBSACAAZgByAG8AbQAgAFIAUwBBAF8AQQBEAE0AIAB3AGgAZQByAGUAIABOAE8AUgBTAEEAPQA="), groupRsa), lrOleDbConnection);
                                    if (GetConnectionState(lrOleDbConnection) == ConnectionState.Closed)
                                    {
                                        OpenConnection(lrOleDbConnection);
                                    }
                                    lrOleDbRdRSA = (OleDbDataReader)ExecuteQueryReader(cmdTempSELECTRSA);
                                    // Only the first record is read. A value that fails TryParse
                                    // leaves its date at DateTime.MinValue before the span is
                                    // computed.
                                    ReadNextRecord(lrOleDbRdRSA);
                                    DateTime.TryParse(GetReaderValue(lrOleDbRdRSA, StringDecoder.Decode("RABBAFQARQBOAFQA")).ToString(), out timeTSearchDateBefore);
                                    DateTime.TryParse(GetReaderValue(lrOleDbRdRSA, StringDecoder.Decode("RABBAFQAUwBPAFIA")).ToString(), out timeTSearchDateMax);
                                    // The reader is closed and the command disposed before the
                                    // next group's lookup reuses the same connection.
                                    CloseDataReader(lrOleDbRdRSA);
                                    DisposeComponent(cmdTempSELECTRSA);
                                    TimeSpan timeSpan = SubtractDates(timeTSearchDateMax, timeTSearchDateBefore);
                                    lrIntNbJourAEcart = (int)timeSpan.TotalDays;
                                    // Every row of the group is flagged when its cumulated days
                                    // exceed the whole-day span of the looked-up dates. Rows of 3
                                    // and 4 days (7 in all) against a 5-day span are all flagged,
                                    // while a 7-day span flags none.
                                    if (cumulatedDays > lrIntNbJourAEcart)
                                    {
                                        foreach (DataRow groupRow in groupRows)
                                        {
                                            SetFieldValue(groupRow, StringDecoder.Decode("RQBSAFIAXwBOAEIASgBPAFUAUgBTAFMASQBJAFAAUwBTAFUAUABOAEIASgBPAFUAUgBTAFAATQBTAEkA"), 1);
                                        }
                                    }
                                }
                                // At the end sentinel the last group has just been judged, and
                                // there is no current row to start a new group with.
                                if (isEnd)
                                {
                                    break;
                                }
                                groupRsa = rowRsa;
                                ClearRowList(groupRows);
                                groupRows.Add(currentRow);
                                // The group's day total is seeded from the first row only when
                                // both of its check columns parse to 0. Otherwise the first row
                                // adds nothing and the total starts at 0.
                                if (ParseInt(GetFieldValue(currentRow, StringDecoder.Decode("RQBSAFIAXwBGAE8AUgBNAEEAVABEAEEAVABFAFMA")).ToString()) == 0 && ParseInt(GetFieldValue(currentRow, StringDecoder.Decode("RQBSAFIAXwBEAEEAVABFAE4AVABTAFUAUABEAEEAVABFAFMATwBSAA==")).ToString()) == 0)
                                {
                                    cumulatedDays = ParseInt(GetFieldValue(currentRow, StringDecoder.Decode("TgBCAEoATwBVAFIAUwBfAFUAUwA=")).ToString());
                                }
                                else
                                {
                                    cumulatedDays = 0;
                                }
                                // The first row's date becomes the reference for the next row. A
                                // failed parse sets it to DateTime.MinValue, which disables the
                                // ordering check below for the next row.
                                DateTime.TryParseExact(GetFieldValue(currentRow, StringDecoder.Decode("RABBAFQARQBTAE8AUgBVAE0A")).ToString(), StringDecoder.Decode("ZABkAC8ATQBNAC8AeQB5AHkAeQA="), (IFormatProvider)fallbackValue, DateTimeStyles.None, out timeTBigDate);
                                isFirstGroup = false;
                            }
                            else
                            {
                                // A row is flagged when its own date parses and falls before the
                                // date carried over from the previous row of the same group. Each
                                // row is compared only with its direct predecessor.
                                if (DateTimesDiffer(timeTBigDate, DateTime.MinValue))
                                {
                                    DateTime timeEntryDate;
                                    DateTime.TryParseExact(GetFieldValue(currentRow, StringDecoder.Decode("RABBAFQARQBFAE4AVABVAE0A")).ToString(), StringDecoder.Decode("ZABkAC8ATQBNAC8AeQB5AHkAeQA="), (IFormatProvider)fallbackValue, DateTimeStyles.None, out timeEntryDate);
                                    if (DateTimesDiffer(timeEntryDate, DateTime.MinValue) && timeEntryDate.CompareTo(timeTBigDate) < 0)
                                    {
                                        SetFieldValue(currentRow, StringDecoder.Decode("RQBSAFIAXwBTAEUAUQBVAEUATgBDAEUATQBFAE4AVAA="), 1);
                                    }
                                }
                                // Later rows add their days to the total under the same condition
                                // used to seed it, so rows with failing check columns never count
                                // towards the group comparison.
                                if (ParseInt(GetFieldValue(currentRow, StringDecoder.Decode("RQBSAFIAXwBGAE8AUgBNAEEAVABEAEEAVABFAFMA")).ToString()) == 0 && ParseInt(GetFieldValue(currentRow, StringDecoder.Decode("RQBSAFIAXwBEAEEAVABFAE4AVABTAFUAUABEAEEAVABFAFMATwBSAA==")).ToString()) == 0)
                                {
                                    cumulatedDays += ParseInt(GetFieldValue(currentRow, StringDecoder.Decode("TgBCAEoATwBVAFIAUwBfAFUAUwA=")).ToString());
                                }
                                // The reference date moves forward to this row, and the row joins
                                // the group so it can still be flagged when the group is judged.
                                DateTime.TryParseExact(GetFieldValue(currentRow, StringDecoder.Decode("RABBAFQARQBTAE8AUgBVAE0A")).ToString(), StringDecoder.Decode("ZABkAC8ATQBNAC8AeQB5AHkAeQA="), (IFormatProvider)fallbackValue, DateTimeStyles.None, out timeTBigDate);
                                groupRows.Add(currentRow);
                            }
                        }
                        // UpdateDataSet sends only the rows modified above through the update
                        // command, and AcceptDataSetChanges then marks the DataSet as unchanged.
                        try
                        {
                            UpdateDataSet(lrDataAdapter, edSet, StringDecoder.Decode(""));
                            AcceptDataSetChanges(edSet);
                        }
                        catch (OleDbException)
                        {
                            // On a database error the DataSet's edits are rolled back before
                            // rethrowing. The outer catch then wraps the error in an OException.
                            RejectDataSetChanges(edSet);
                            throw;
                        }
                    }
                    finally
                    {
                        // The connection opened for the date lookups stays open through the whole
                        // loop and is closed here, only if it is actually open.
                        if (lrDataAdapter != null)
                        {
                            DisposeComponent(lrDataAdapter);
                        }
                        if (lrOleDbConnection != null && GetConnectionState(lrOleDbConnection) == ConnectionState.Open)
                        {
                            CloseConnection(lrOleDbConnection);
                        }
                    }

                    // swB receives one formatted line per row of the query below. It is closed and
                    // nulled explicitly so the outer finally only has to handle the exception
                    // case.
                    swB = new StreamWriter((string)ConcatStrings(workDir, StringDecoder.Decode("")), false, (Encoding)GetDefaultEncoding());
                    string text5 = StringDecoder.Decode("UwBFAEwARQBDAFQAIAAqACAARgBSAE8ATQAgAFMASQBJAFAAUwBfAEUAWABQACAAVwBIAEUAUgBFACAARQBSAFIAXwBOAEIAQwBIAEEATQBQAFMAPQAwACAAQQBOAEQAIABFAFIAUgBfAEYATwBSAE0AQQBUAEQAQQBUAEUAUwA9ADAAIABBAE4ARAAgAEUAUgBSAF8ARABBAFQARQBOAFQAUwBVAFAARABBAFQARQBTAE8AUgA9ADAAIABBAE4ARAAgAEUAUgBSAF8AUABSAEUAUwBOAFUATQBBAEQATQBOAFUATQBSAFMAUwA9ADAAIABBAE4ARAAgAEUAUgBSAF8ARgBJAE4ARQBTAFMARQBSAFIATwBOAE4ARQAgAEkAUwAgAE4AVQBMAEwAIABBAE4ARAAgAEUAUgBSAF8AUgBBAFQAVABBAEMASABNAEUATgBUAEkATQBQAE8AUwA9ADAAIABBAE4ARAAgAEUAUgBSAF8ARABBAFQARQBFAE4AVABTAFQAUgBJAEMAVABJAE4ARgBQAE0AUwBJACAASQBTACAATgBVAEwATAAgAEEATgBEACAARQBSAFIAXwBEAEEAVABFAFMATwBSAFMAVABSAEkAQwBUAFMAVQBQAFAATQBTAEkAIABJAFMAIABOAFUATABMACAATwBSAEQARQBSACAAQgBZACAATgBVAE0AUgBTAEEALABDAFYARABhAHQAZQAoAEQAQQBUAEUARQBOAFQAVQBNACkALABDAFYARABhAHQAZQAoAEQAQQBUAEUAUwBPAFIAVQBNACkALABJAEQAUwBJAEkAUABTAA==");
                    OleDbCommand lrOleDbCommand = null;
                    OleDbDataReader oleDbDataReader = null;
                    // startIndex is a shared field counting the lines written to swB. It is reused
                    // later as the exported total in the report.
                    startIndex = 0;
                    try
                    {
                        // A new connection object replaces the previous one, which the finally
                        // above has already closed.
                        lrOleDbConnection = new OleDbConnection((string)ConnectionString);
                        lrOleDbCommand = new OleDbCommand(text5, lrOleDbConnection);
                        OpenConnection(lrOleDbConnection);
                        oleDbDataReader = (OleDbDataReader)ExecuteQueryReader(lrOleDbCommand);
                        while (ReadNextRecord(oleDbDataReader))
                        {
                            // Each record fills values in index order from 0 to 20, and the fixed
                            // format string takes its fields in that order.
                            string text6 = StringDecoder.Decode("ewAwAH0AOwB7ADEAfQA7AHsAMgB9ADsAewAzAH0AOwB7ADQAfQA7AHsANQB9ADsAewA2AH0AOwB7ADcAfQA7AHsAOAB9ADsAewA5AH0AOwB7ADEAMAB9ADsAewAxADEAfQA7AHsAMQAyAH0AOwB7ADEAMwB9ADsAewAxADQAfQA7AHsAMQA1AH0AOwB7ADEANgB9ADsAewAxADcAfQA7AHsAMQA4AH0AOwB7ADEAOQB9ADsAewAyADAAfQA=");
                            object[] values = new object[MaxFieldCount];
                            values[0] = GetReaderValue(oleDbDataReader, StringDecoder.Decode("RgBJAE4ARQBTAFMA"));
                            // MajorVersion, MinorVersion and the key field are passed to
                            // PadLeftChars with '0' and widths 2, 4 and 10, giving every line
                            // fixed-width identifiers.
                            values[1] = PadLeftChars(MajorVersion, 2, '0');
                            values[2] = PadLeftChars(MinorVersion, 4, '0');
                            values[3] = PadLeftChars(GetReaderValue(oleDbDataReader, StringDecoder.Decode("TgBVAE0AUgBTAEEA")).ToString(), 10, '0');
                            values[4] = GetReaderValue(oleDbDataReader, StringDecoder.Decode("VQBTAA==")).ToString();
                            values[5] = GetReaderValue(oleDbDataReader, StringDecoder.Decode("TgBCAEoATwBVAFIAUwBfAFUAUwA=")).ToString();
                            values[6] = GetReaderValue(oleDbDataReader, StringDecoder.Decode("QwBIAEcAVABPAFQAUwBPAEkATgBCAEEAUwBFAA==")).ToString();
                            values[7] = GetReaderValue(oleDbDataReader, StringDecoder.Decode("QwBIAEcAVABPAFQAUwBPAEkATgBUAEUAQwBIAA==")).ToString();
                            values[8] = GetReaderValue(oleDbDataReader, StringDecoder.Decode("QwBIAEcAVABPAFQAUwBPAEkATgBFAEQAUgBFAEwA")).ToString();
                            values[9] = GetReaderValue(oleDbDataReader, StringDecoder.Decode("SQBOAEMAQQBQAFMATwBJAE4AUwBIAFkARwA=")).ToString();
                            values[10] = GetReaderValue(oleDbDataReader, StringDecoder.Decode("QQBUAFQASQBOAFQARQBHAFAARQBBAFUA")).ToString();
                            values[11] = GetReaderValue(oleDbDataReader, StringDecoder.Decode("QQBMAFQARQBMAEkATQBVAFIARgBFAEMA")).ToString();
                            values[12] = GetReaderValue(oleDbDataReader, StringDecoder.Decode("QQBMAFQATQBPAEIAUABIAFkA")).ToString();
                            values[13] = GetReaderValue(oleDbDataReader, StringDecoder.Decode("SQBOAEMAQQBQAFAAQQBSAFQATwBUAEEATABJAE0A")).ToString();
                            values[14] = GetReaderValue(oleDbDataReader, StringDecoder.Decode("SQBTAE8ATABFAE0AUwBPAEMASQBBAEwA")).ToString();
                            values[15] = GetReaderValue(oleDbDataReader, StringDecoder.Decode("QQBMAFQATwBQAEUAUgBQAEUATgBTAEUARQA=")).ToString();
                            values[16] = GetReaderValue(oleDbDataReader, StringDecoder.Decode("UABFAFIAVABFAFMAUABPAEkAUgA=")).ToString();
                            values[17] = GetReaderValue(oleDbDataReader, StringDecoder.Decode("QQBOAFgASQBFAFQARQBQAEUAVQBSAA==")).ToString();
                            values[18] = GetReaderValue(oleDbDataReader, StringDecoder.Decode("TQBBAE4AUQBVAEUAQwBPAE4ATgBBAEkAUwBTAA==")).ToString();
                            values[19] = GetReaderValue(oleDbDataReader, StringDecoder.Decode("QwBPAE0AUABMAEkAQwBQAE8AUwBUAE8AUAA=")).ToString();
                            values[20] = GetReaderValue(oleDbDataReader, StringDecoder.Decode("RABPAFUATABFAFUAUgA=")).ToString();
                            WriteFormattedLine(swB, text6, values);
                            startIndex++;
                        }
                    }
                    finally
                    {
                        if (oleDbDataReader != null)
                        {
                            CloseDataReader(oleDbDataReader);
                        }
                        if (lrOleDbCommand != null)
                        {
                            DisposeComponent(lrOleDbCommand);
                        }
                        if (lrOleDbConnection != null && GetConnectionState(lrOleDbConnection) == ConnectionState.Open)
                        {
                            CloseConnection(lrOleDbConnection);
                        }
                    }
                    // The writer is closed before the delete, because the file cannot be removed
                    // while it is still open.
                    CloseWriter(swB);
                    swB = null;
                    // When the query returned no rows, the empty output file is removed instead of
                    // being left behind.
                    if (startIndex == 0)
                    {
                        DeleteFile(ConcatStrings(workDir, StringDecoder.Decode("")));
                    }

                    // The report section heading is written between fixed lines and followed by an
                    // empty line.
                    WriteTextLine(swOutput, StringDecoder.Decode(""));
                    WriteTextLine(swOutput, StringDecoder.Decode("LwAgACAAIAAgACAAIAAgACAAIAAgACAAIAAgACAAIABSAEEAUABQAE8AUgBUACAARABFACAAQwBPAE4AVABSAE8ATABFACAARABFAFMAIABGAEkAQwBIAEkARQBSAFMAIABTAEkASQBQAFMAIAAgACAAIAAgACAAIAAgACAAIAAgACAAIAAgACAAIAAgACAAIAAgACAAIAAgACAALwA="));
                    WriteTextLine(swOutput, StringDecoder.Decode(""));
                    WriteEmptyLine(swOutput);
                    // This single aggregate query supplies the thirteen error counters and the
                    // overall row total for the report.
                    text5 = StringDecoder.Decode("UwBFAEwARQBDAFQAIABTAFUATQAoAEUAUgBSAF8AQwBPAEQARQBVAE4ASQBUAEUAUwBPAEkATgBTAEEAQgBTACkAIABBAFMAIABFAFIAUgBVAFMALABTAFUATQAoAEUAUgBSAF8ASQBOAEQASQBDAFMASQBJAFAAUwBWAEEATABFAFIAUgBPAE4AKQAgAEEAUwAgAEUAUgBSAEkATgBEACwAUwBVAE0AKABFAFIAUgBfAFYAQQBSAEMATwBNAFAATABWAEEATABFAFIAUgBPAE4AKQAgAEEAUwAgAEUAUgBSAFYAQQBSAEMATwBNAFAALABTAFUATQAoAEUAUgBSAF8AUwBFAFEAVQBFAE4AQwBFAE0ARQBOAFQAKQAgAEEAUwAgAEUAUgBSAFMARQBRACwAUwBVAE0AKABFAFIAUgBfAE4AQgBKAE8AVQBSAFMAUwBJAEkAUABTAFMAVQBQAE4AQgBKAE8AVQBSAFMAUABNAFMASQApACAAQQBTACAARQBSAFIATgBCAEoAUABNAFMASQAsAFMAVQBNACgARQBSAFIAXwBOAEIAQwBIAEEATQBQAFMAKQAgAEEAUwAgAEUAUgBSAE4AQgBDAEgAQQBNAFAAUwAsAFMAVQBNACgARQBSAFIAXwBGAE8AUgBNAEEAVABEAEEAVABFAFMAKQAgAEEAUwAgAEUAUgBSAEYATQBUAEQAQQBUAEUAUwAgACwAUwBVAE0AKABFAFIAUgBfAEQAQQBUAEUATgBUAFMAVQBQAEQAQQBUAEUAUwBPAFIAKQAgAEEAUwAgAEUAUgBSAEUATgBUAFMAVQBQAFMATwBSACAALABTAFUATQAoAEUAUgBSAF8AUABSAEUAUwBOAFUATQBBAEQATQBOAFUATQBSAFMAUwApACAAQQBTACAARQBSAFIAQQBCAFMAQQBEAE0AUgBTAFMALABTAFUATQAoAEUAUgBSAF8AUgBBAFQAVABBAEMASABNAEUATgBUAEkATQBQAE8AUwApACAAQQBTACAARQBSAFIAUgBBAFQASQBNAFAATwBTACwAUwBVAE0AKABFAFIAUgBfAEQAQQBUAEUARQBOAFQAUwBUAFIASQBDAFQASQBOAEYAUABNAFMASQApACAAQQBTACAARQBSAFIARQBOAFQASQBOAEYAUAAsAFMAVQBNACgARQBSAFIAXwBEAEEAVABFAFMATwBSAFMAVABSAEkAQwBUAFMAVQBQAFAATQBTAEkAKQAgAEEAUwAgAEUAUgBSAFMATwBSAFMAVQBQAFAALABTAFUATQAoAEUAUgBSAF8ARgBJAE4ARQBTAFMARQBSAFIATwBOAE4ARQApACAAQQBTACAARQBSAFIARgBJAE4ARQBTAFMARQBSACAALABDAE8AVQBOAFQAKAAqACkAIABBAFMAIABOAEIAVABPAFQAUwBJAEkAUABTACAARgBSAE8ATQAgAFMASQBJAFAAUwBfAEUAWABQAA==");
                    try
                    {
                        lrOleDbConnection = new OleDbConnection((string)ConnectionString);
                        lrOleDbCommand = new OleDbCommand(text5, lrOleDbConnection);
                        OpenConnection(lrOleDbConnection);
                        oleDbDataReader = (OleDbDataReader)ExecuteQueryReader(lrOleDbCommand);
                        // countColumns, errorCounts and errorCodes line up index for index.
                        // errorCodes[i] is the number printed next to errorCounts[i], so
                        // reordering one array without the others mislabels the report.
                        string[] countColumns = new string[]
                        {
                            StringDecoder.Decode("RQBSAFIAVQBTAA=="),
                            StringDecoder.Decode("RQBSAFIASQBOAEQA"),
                            StringDecoder.Decode("RQBSAFIAVgBBAFIAQwBPAE0AUAA="),
                            StringDecoder.Decode("RQBSAFIAUwBFAFEA"),
                            StringDecoder.Decode("RQBSAFIATgBCAEoAUABNAFMASQA="),
                            StringDecoder.Decode("RQBSAFIATgBCAEMASABBAE0AUABTAA=="),
                            StringDecoder.Decode("RQBSAFIARgBNAFQARABBAFQARQBTAA=="),
                            StringDecoder.Decode("RQBSAFIARQBOAFQAUwBVAFAAUwBPAFIA"),
                            StringDecoder.Decode("RQBSAFIAQQBCAFMAQQBEAE0AUgBTAFMA"),
                            StringDecoder.Decode("RQBSAFIAUgBBAFQASQBNAFAATwBTAA=="),
                            StringDecoder.Decode("RQBSAFIARQBOAFQASQBOAEYAUAA="),
                            StringDecoder.Decode("RQBSAFIAUwBPAFIAUwBVAFAAUAA="),
                            StringDecoder.Decode("RQBSAFIARgBJAE4ARQBTAFMARQBSAA==")
                        };
                        // The first five counters hold the non-blocking errors, the last eight the blocking ones.
                        int[] errorCounts = new int[13];
                        int[] errorCodes = new int[] { 20, MaxFieldCount, 22, 23, 24, 1, 2, 3, 4, 5, 6, 7, 8 };
                        int cleanCount = 0;
                        endIndex = 0;
                        // A missing aggregate value counts as 0. If the query were to return
                        // several records, the last one would win.
                        while (ReadNextRecord(oleDbDataReader))
                        {
                            for (int i = 0; i < errorCounts.Length; i++)
                            {
                                errorCounts[i] = IsFieldNull(oleDbDataReader, i) ? 0 : ToInt(GetReaderValue(oleDbDataReader, countColumns[i]));
                            }
                            // endIndex is the total row count and the denominator of every
                            // percentage below.
                            endIndex = IsFieldNull(oleDbDataReader, 13) ? 0 : ToInt(GetReaderValue(oleDbDataReader, StringDecoder.Decode("TgBCAFQATwBUAFMASQBJAFAAUwA=")));
                        }
                        // cleanCount comes from a separate scalar query through AccesBD and stays
                        // 0 when that query returns null.
                        object obj4 = SelectRequest(lrAccessDB, StringDecoder.Decode("UwBFAEwARQBDAFQAIABDAE8AVQBOAFQAKAAqACkAIABmAHIAbwBtACAAUwBJAEkAUABTAF8ARQBYAFAAIABXAEgARQBSAEUAIABFAFIAUgBfAEMATwBEAEUAVQBOAEkAVABFAFMATwBJAE4AUwBBAEIAUwA9ADAAIABBAE4ARAAgAEUAUgBSAF8ASQBOAEQASQBDAFMASQBJAFAAUwBWAEEATABFAFIAUgBPAE4APQAwACAAQQBOAEQAIABFAFIAUgBfAFYAQQBSAEMATwBNAFAATABWAEEATABFAFIAUgBPAE4APQAwACAAQQBOAEQAIABFAFIAUgBfAFMARQBRAFUARQBOAEMARQBNAEUATgBUACAASQBTACAATgBVAEwATAAgAEEATgBEACAARQBSAFIAXwBOAEIASgBPAFUAUgBTAFMASQBJAFAAUwBTAFUAUABOAEIASgBPAFUAUgBTAFAATQBTAEkAIABJAFMAIABOAFUATABMACAAQQBOAEQAIABFAFIAUgBfAE4AQgBDAEgAQQBNAFAAUwA9ADAAIABBAE4ARAAgAEUAUgBSAF8ARgBPAFIATQBBAFQARABBAFQARQBTAD0AMAAgAEEATgBEACAARQBSAFIAXwBEAEEAVABFAE4AVABTAFUAUABEAEEAVABFAFMATwBSAD0AMAAgAEEATgBEACAARQBSAFIAXwBQAFIARQBTAE4AVQBNAEEARABNAE4AVQBNAFIAUwBTAD0AMAAgAEEATgBEACAARQBSAFIAXwBSAEEAVABUAEEAQwBIAE0ARQBOAFQASQBNAFAATwBTAD0AMAAgAEEATgBEACAARQBSAFIAXwBEAEEAVABFAEUATgBUAFMAVABSAEkAQwBUAEkATgBGAFAATQBTAEkAIABJAFMAIABOAFUATABMACAAQQBOAEQAIABFAFIAUgBfAEQAQQBUAEUAUwBPAFIAUwBUAFIASQBDAFQAUwBVAFAAUABNAFMASQAgAEkAUwAgAE4AVQBMAEwAIABBAE4ARAAgAEUAUgBSAF8ARgBJAE4ARQBTAFMARQBSAFIATwBOAE4ARQAgAEkAUwAgAE4AVQBMAEwA"));
                        if (obj4 != null)
                        {
                            cleanCount = (int)obj4;
                        }
                        string percentFormat = StringDecoder.Decode("MAAuADAA");
                        object[] obj5 = new object[7];
                        obj5[0] = StringDecoder.Decode("KgAqACoATgBvAG0AYgByAGUAIAB0AG8AdABhAGwAIABkACcAZQBuAHIAZQBnAGkAcwB0AHIAZQBtAGUAbgB0AHMAIABTAEkASQBQAFMAIABlAHgAcABvAHIAdADpAHMAIAAoAHEAdQBpACAAcwBlAHIAbwBuAHQAIAB0AHIAYQBuAHMAbQBpAHMAKQA6ACAA");
                        obj5[1] = startIndex;
                        obj5[2] = StringDecoder.Decode("IABzAHUAcgAgAA==");
                        obj5[3] = endIndex;
                        obj5[4] = StringDecoder.Decode("IAAoAA==");
                        // Multiplying by 100d forces floating-point division. For example, 45
                        // exported out of 50 gives 90, and 1 out of 3 gives 33.33… before
                        // formatting instead of integer 0.
                        obj5[5] = (startIndex * 100d / endIndex).ToString(percentFormat);
                        obj5[6] = StringDecoder.Decode("JQApAA==");
                        WriteTextLine(swOutput, ConcatArray(obj5));
                        // The second line reports startIndex - cleanCount, so 45 exported with 40
                        // counted by the scalar query shows 5.
                        WriteTextLine(swOutput, ConcatObjects(StringDecoder.Decode("IABkAG8AbgB0ACAAOgAgAA=="), startIndex - cleanCount, StringDecoder.Decode("IABjAG8AbgB0AGUAbgBhAG4AdAAgAGQAZQBzACAAZQByAHIAZQB1AHIAcwAgAG4AbwBuACAAYgBsAG8AcQB1AGEAbgB0AGUAcwAuAA==")));
                        WriteEmptyLine(swOutput);
                        obj5 = new object[5];
                        obj5[0] = StringDecoder.Decode("KgAqACoATgBvAG0AYgByAGUAIAB0AG8AdABhAGwAIABkACcAZQBuAHIAZQBnAGkAcwB0AHIAZQBtAGUAbgB0AHMAIABTAEkASQBQAFMAIABuAG8AbgAgAGUAeABwAG8AcgB0AOkAcwAgACgAcQB1AGkAIABuAGUAIABzAGUAcgBvAG4AdAAgAHAAYQBzACAAdAByAGEAbgBzAG0AaQBzACkAOgAgAA==");
                        // The rows not exported are the total minus the exported count. With 50
                        // and 45 this is 5, or 10 percent.
                        obj5[1] = endIndex - startIndex;
                        obj5[2] = StringDecoder.Decode("IAAoAA==");
                        obj5[3] = ((endIndex - startIndex) * 100d / endIndex).ToString(percentFormat);
                        obj5[4] = StringDecoder.Decode("JQApAA==");
                        WriteTextLine(swOutput, ConcatArray(obj5));
                        WriteEmptyLine(swOutput);
                        WriteEmptyLine(swOutput);
                        // errorLineFormat is filled with three values in order: the count, the
                        // error number from errorCodes, and the count as a percentage of endIndex.
                        string errorLineFormat = StringDecoder.Decode("IAAgACAAIAB7ADAAfQAgAGUAbgByAGUAZwBpAHMAdAByAGUAbQBlAG4AdAAoAHMAKQAgAGUAbgAgAGUAcgByAGUAdQByACAAbgCwAHsAMQB9ACAAKAB7ADIAfQAlACkA");
                        WriteTextLine(swOutput, StringDecoder.Decode("KgAqACoATgBvAG0AYgByAGUAIABkACcAZQBuAHIAZQBnAGkAcwB0AHIAZQBtAGUAbgB0AHMAIABTAEkASQBQAFMAIABjAG8AbgB0AGUAbgBhAG4AdAAgAGQAZQBzACAAZQByAHIAZQB1AHIAcwAgAG4AbwBuACAAYgBsAG8AcQB1AGEAbgB0AGUAcwAgACgAbgBlACAAYgBsAG8AcQB1AGEAbgB0ACAAcABhAHMAIABsAGEAIAB0AHIAYQBuAHMAbQBpAHMAcwBpAG8AbgAgAGQAZQAgAGwAJwBlAG4AcgBlAGcAaQBzAHQAcgBlAG0AZQBuAHQAKQAsACAAcABhAHIAIABuAHUAbQDpAHIAbwAgAGQAJwBlAHIAcgBlAHUAcgAgADoA"));
                        bool allZero = true;
                        // Only counters above zero get a line. When all five are zero a single
                        // fixed line is written instead, so the section is never empty.
                        for (int i = 0; i < 5; i++)
                        {
                            if (errorCounts[i] > 0)
                            {
                                WriteFormattedLineOfThree(swOutput, errorLineFormat, errorCounts[i].ToString(), errorCodes[i].ToString(), (errorCounts[i] * 100d / endIndex).ToString(percentFormat));
                            }
                            if (errorCounts[i] != 0)
                            {
                                allZero = false;
                            }
                        }
                        if (allZero)
                        {
                            WriteTextLine(swOutput, StringDecoder.Decode("QQB1AGMAdQBuAA=="));
                        }
                        WriteEmptyLine(swOutput);
                        WriteTextLine(swOutput, StringDecoder.Decode("KgAqACoATgBvAG0AYgByAGUAIABkACcAZQBuAHIAZQBnAGkAcwB0AHIAZQBtAGUAbgB0AHMAIABTAEkASQBQAFMAIABjAG8AbgB0AGUAbgBhAG4AdAAgAGQAZQBzACAAZQByAHIAZQB1AHIAcwAgAGIAbABvAHEAdQBhAG4AdABlAHMAIAAoAHEAdQBpACAAbgBlACAAcwBlAHIAbwBuAHQAIABwAGEAcwAgAHQAcgBhAG4AcwBtAGkAcwApACwAIABwAGEAcgAgAG4AdQBtAOkAcgBvACAAZAAnAGUAcgByAGUAdQByACAAOgA="));
                        string finessLineFormat = StringDecoder.Decode("IAAgACAAIAB7ADAAfQAgAGUAbgByAGUAZwBpAHMAdAByAGUAbQBlAG4AdAAoAHMAKQAgAGUAbgAgAGUAcgByAGUAdQByACAAbgCwAHsAMQB9ACAAKABOALAARgBJAE4ARQBTAFMAIABFAFIAUgBPAE4ARQApACAAKAB7ADIAfQAlACkA");
                        allZero = true;
                        // The blocking counters use the same rules, except that the last one is
                        // written with finessLineFormat in place of errorLineFormat.
                        for (int i = 5; i < errorCounts.Length; i++)
                        {
                            if (errorCounts[i] > 0)
                            {
                                WriteFormattedLineOfThree(swOutput, i == errorCounts.Length - 1 ? finessLineFormat : errorLineFormat, errorCounts[i].ToString(), errorCodes[i].ToString(), (errorCounts[i] * 100d / endIndex).ToString(percentFormat));
                            }
                            if (errorCounts[i] != 0)
                            {
                                allZero = false;
                            }
                        }
                        if (allZero)
                        {
                            WriteTextLine(swOutput, StringDecoder.Decode("QQB1AGMAdQBuAA=="));
                        }
                        WriteEmptyLine(swOutput);
                    }
                    finally
                    {
                        if (oleDbDataReader != null)
                        {
                            CloseDataReader(oleDbDataReader);
                        }
                        if (lrOleDbCommand != null)
                        {
                            DisposeComponent(lrOleDbCommand);
                        }
                        if (lrOleDbConnection != null && GetConnectionState(lrOleDbConnection) == ConnectionState.Open)
                        {
                            CloseConnection(lrOleDbConnection);
                        }
                    }

                    // swOut lists one line per row returned by the query below, after a fixed
                    // header line. It stays open until the outer finally.
                    swOut = new StreamWriter((string)ConcatStrings(workDir, StringDecoder.Decode("")), false, (Encoding)GetDefaultEncoding());
                    WriteTextLine(swOut, StringDecoder.Decode("TgBPAE0ARgBJAEMASABJAEUAUgA7AE4AVQBNAEwASQBHAE4ARQA7AE4AVQBNAFIAUwBTADsATgBVAE0AQQBEAE0ASQBOADsATgBCAEUAUgBSAEUAVQBSAFMAOwBMAEkAUwBUAEUAIABFAFIAUgBFAFUAUgBTAA=="));
                    text5 = StringDecoder.Decode("UwBFAEwARQBDAFQAIAAqACAAZgByAG8AbQAgAFMASQBJAFAAUwBfAEUAWABQACAAVwBIAEUAUgBFACAARQBSAFIAXwBDAE8ARABFAFUATgBJAFQARQBTAE8ASQBOAFMAQQBCAFMAPQAxACAATwBSACAARQBSAFIAXwBJAE4ARABJAEMAUwBJAEkAUABTAFYAQQBMAEUAUgBSAE8ATgA9ADEAIABPAFIAIABFAFIAUgBfAFYAQQBSAEMATwBNAFAATABWAEEATABFAFIAUgBPAE4APQAxACAATwBSACAARQBSAFIAXwBTAEUAUQBVAEUATgBDAEUATQBFAE4AVAA9ADEAIABPAFIAIABFAFIAUgBfAE4AQgBKAE8AVQBSAFMAUwBJAEkAUABTAFMAVQBQAE4AQgBKAE8AVQBSAFMAUABNAFMASQA9ADEAIABPAFIAIABFAFIAUgBfAE4AQgBDAEgAQQBNAFAAUwA9ADEAIABPAFIAIABFAFIAUgBfAEYATwBSAE0AQQBUAEQAQQBUAEUAUwA9ADEAIABPAFIAIABFAFIAUgBfAEQAQQBUAEUATgBUAFMAVQBQAEQAQQBUAEUAUwBPAFIAPQAxACAATwBSACAARQBSAFIAXwBQAFIARQBTAE4AVQBNAEEARABNAE4AVQBNAFIAUwBTAD0AMQAgAE8AUgAgAEUAUgBSAF8AUgBBAFQAVABBAEMASABNAEUATgBUAEkATQBQAE8AUwA9ADEAIABPAFIAIABFAFIAUgBfAEQAQQBUAEUARQBOAFQAUwBUAFIASQBDAFQASQBOAEYAUABNAFMASQA9ADEAIABPAFIAIABFAFIAUgBfAEQAQQBUAEUAUwBPAFIAUwBUAFIASQBDAFQAUwBVAFAAUABNAFMASQA9ADEAIABPAFIAIABFAFIAUgBfAEYASQBOAEUAUwBTAEUAUgBSAE8ATgBOAEUAPQAxACAATwBSAEQARQBSACAAQgBZACAASQBEAEYASQBDAEgASQBFAFIALABOAFUATQBMAEkARwBOAEUA");
                    try
                    {
                        lrOleDbConnection = new OleDbConnection((string)ConnectionString);
                        lrOleDbCommand = new OleDbCommand(text5, lrOleDbConnection);
                        OpenConnection(lrOleDbConnection);
                        oleDbDataReader = (OleDbDataReader)ExecuteQueryReader(lrOleDbCommand);
                        // Each known column name maps to its error number, the same numbers used
                        // in errorCodes. Columns with a name missing from this map are never
                        // listed.
                        Dictionary<string, int> dictionary = new Dictionary<string, int>(13);
                        dictionary.Add(StringDecoder.Decode("RQBSAFIAXwBOAEIAQwBIAEEATQBQAFMA"), 1);
                        dictionary.Add(StringDecoder.Decode("RQBSAFIAXwBGAE8AUgBNAEEAVABEAEEAVABFAFMA"), 2);
                        dictionary.Add(StringDecoder.Decode("RQBSAFIAXwBEAEEAVABFAE4AVABTAFUAUABEAEEAVABFAFMATwBSAA=="), 3);
                        dictionary.Add(StringDecoder.Decode("RQBSAFIAXwBQAFIARQBTAE4AVQBNAEEARABNAE4AVQBNAFIAUwBTAA=="), 4);
                        dictionary.Add(StringDecoder.Decode("RQBSAFIAXwBSAEEAVABUAEEAQwBIAE0ARQBOAFQASQBNAFAATwBTAA=="), 5);
                        dictionary.Add(StringDecoder.Decode("RQBSAFIAXwBEAEEAVABFAEUATgBUAFMAVABSAEkAQwBUAEkATgBGAFAATQBTAEkA"), 6);
                        dictionary.Add(StringDecoder.Decode("RQBSAFIAXwBEAEEAVABFAFMATwBSAFMAVABSAEkAQwBUAFMAVQBQAFAATQBTAEkA"), 7);
                        dictionary.Add(StringDecoder.Decode("RQBSAFIAXwBGAEkATgBFAFMAUwBFAFIAUgBPAE4ATgBFAA=="), 8);
                        dictionary.Add(StringDecoder.Decode("RQBSAFIAXwBDAE8ARABFAFUATgBJAFQARQBTAE8ASQBOAFMAQQBCAFMA"), MaxFieldCount);
                        dictionary.Add(StringDecoder.Decode("RQBSAFIAXwBJAE4ARABJAEMAUwBJAEkAUABTAFYAQQBMAEUAUgBSAE8ATgA="), 22);
                        dictionary.Add(StringDecoder.Decode("RQBSAFIAXwBWAEEAUgBDAE8ATQBQAEwAVgBBAEwARQBSAFIATwBOAA=="), 23);
                        dictionary.Add(StringDecoder.Decode("RQBSAFIAXwBTAEUAUQBVAEUATgBDAEUATQBFAE4AVAA="), 24);
                        dictionary.Add(StringDecoder.Decode("RQBSAFIAXwBOAEIASgBPAFUAUgBTAFMASQBJAFAAUwBTAFUAUABOAEIASgBPAFUAUgBTAFAATQBTAEkA"), 20);
                        while (ReadNextRecord(oleDbDataReader))
                        {
                            string text45 = string.Empty;
                            int errorCount = 0;
                            // Every column is examined in the reader's order. A mapped, non-null
                            // column whose integer value is 1 appends its error number after the
                            // separator piece, so the numbers appear in column order.
                            for (int columnIndex = 0; columnIndex < GetFieldCount(oleDbDataReader); columnIndex++)
                            {
                                string errorNumber = string.Empty;
                                string columnName = (string)GetColumnName(oleDbDataReader, columnIndex);
                                int number;
                                if (columnName != null && dictionary.TryGetValue(columnName, out number))
                                {
                                    errorNumber = number.ToString();
                                }
                                if (AreDifferent(errorNumber, string.Empty) && !IsFieldNull(oleDbDataReader, columnIndex) && (int)GetColumnValue(oleDbDataReader, columnIndex) == 1)
                                {
                                    text45 = (string)ConcatThree(text45, StringDecoder.Decode("OwA="), errorNumber);
                                    errorCount++;
                                }
                            }
                            // Each step from here prepends rather than appends. The finished line
                            // reads: file name, line number, the field read at 603, the field read
                            // at 601, the error count, and then the numbers. Two flagged columns
                            // numbered 3 and 22 give the count 2, followed by 3 and 22.
                            text45 = (string)ConcatStrings(errorCount.ToString(), text45);
                            // Null values are written as empty text so the line keeps its fields
                            // in place.
                            object numAdm = IsFieldNull(oleDbDataReader, 6) ? "" : GetReaderValue(oleDbDataReader, StringDecoder.Decode("TgBVAE0AQQBEAE0A"));
                            text45 = (string)ConcatObjects(numAdm, StringDecoder.Decode("OwA="), text45);
                            text45 = (string)ConcatObjects(IsFieldNull(oleDbDataReader, 5) ? "" : GetReaderValue(oleDbDataReader, StringDecoder.Decode("TgBVAE0AUgBTAFMA")), StringDecoder.Decode("OwA="), text45);
                            int lineNumber = ToInt(GetReaderValue(oleDbDataReader, StringDecoder.Decode("TgBVAE0ATABJAEcATgBFAA==")));
                            text45 = (string)ConcatThree(lineNumber.ToString(), StringDecoder.Decode("OwA="), text45);
                            // The row's stored index minus one selects the file name from
                            // pendingValue. A row stored with index 1 reads position 0, where the
                            // first file's name was inserted.
                            text45 = (string)ConcatThree(GetListItem(pendingValue, ToInt(GetReaderValue(oleDbDataReader, StringDecoder.Decode("SQBEAEYASQBDAEgASQBFAFIA"))) - 1).ToString(), StringDecoder.Decode("OwA="), text45);
                            WriteTextLine(swOut, text45);
                        }
                    }
                    finally
                    {
                        if (oleDbDataReader != null)
                        {
                            CloseDataReader(oleDbDataReader);
                        }
                        if (lrOleDbCommand != null)
                        {
                            DisposeComponent(lrOleDbCommand);
                        }
                        if (lrOleDbConnection != null && GetConnectionState(lrOleDbConnection) == ConnectionState.Open)
                        {
                            CloseConnection(lrOleDbConnection);
                        }
                    }
                    // ExportRecords runs only after every report section has been written.
                    // swOutput and swOut are still open at this point and are closed only by the
                    // outer finally.
                    ExportRecords();
                }
                catch (Exception p)
                {
                    // Every exception from the import is rethrown as an OException whose message
                    // joins a fixed text, a newline and the original message. The original
                    // exception is kept as the inner exception.
                    throw new OException((string)ConcatThree(StringDecoder.Decode("UAByAG8AYgBsAOgAbQBlACAAbABvAHIAcwAgAGQAdQAgAHQAcgBhAGkAdABlAG0AZQBuAHQAIABkAHUALwBkAGUAcwAgAGYAaQBjAGgAaQBlAHIAcwAgAFMASQBJAFAAUwA="), GetNewLine(), GetExceptionMessage(p)), p);
                }
            }
            finally
            {
                // Each stream still referenced is closed here, whether the method returned early,
                // finished normally or failed. swB is skipped after a normal run because it was
                // set to null once it was closed.
                if (swOutput != null)
                {
                    CloseWriter(swOutput);
                }
                if (swOut != null)
                {
                    CloseWriter(swOut);
                }
                if (swB != null)
                {
                    CloseWriter(swB);
                }
                if (srA != null)
                {
                    CloseReader(srA);
                }
                if (swA != null)
                {
                    CloseWriter(swA);
                }
            }
        }
    }
}
