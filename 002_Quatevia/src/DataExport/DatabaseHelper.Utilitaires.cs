/*
 * Gathers static helpers for the data export: two enumerations of explicit numeric codes and a
 * long run of one-line methods. Each method takes its arguments as object, casts them to a
 * concrete type and forwards to a single framework or library call. An argument of another type
 * makes the cast throw InvalidCastException. Every method except AlwaysTrue and AlwaysFalse is
 * marked NoInlining. The helpers hold no state, but some must be called in order: a reader needs
 * an open connection and a first Read, and an adapter update needs its UpdateCommand and
 * parameters in place.
 */
using System;
using System.Collections.Generic;
using System.Collections;

using System.Text;

using System.IO;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;

using QUATEVIA.API.PP.UTILS;
using QUATEVIA.API.PP.UTILS.BD;

namespace DataExport
{
    internal partial class DatabaseHelper
    {
        /// <summary>
        /// Values are explicit, so reordering members keeps them; they run 1 to 8 and 20 to 24, and
        /// none overlaps the 41 to 45 of StatusCode.
        /// </summary>
        public enum ResultCode
        {
            ClearPopulation = 1,
            ClearAnonymousData = 2,
            ClearPopulationOverPeriod = 3,
            CreatePopulationData = 4,
            OptimizeDatabase = 5,
            UpdatePopulationDatabase = 6,
            CreateGlobalConsistency = 7,
            CreateSequenceCheck = 8,
            SortFileByName = 20,
            InsertParameters = 21,
            InsertParametersConsultation = 22,
            GetParameter = 23,
            UpdateFtpHeader = 24,
        }

        /// <summary>
        /// Casting an int outside 41 to 45 to this enum still succeeds and yields an unnamed value,
        /// so Enum.IsDefined is needed to test one.
        /// </summary>
        public enum StatusCode
        {
            ReadAllFiles = 41,
            ResizeDates = 42,
            InitDatabase = 43,
            UpdateFiness = 44,
            Maintenance = 45,
        }


        /// <summary>
        /// Permet de trier suivant le nom du fichier
        /// </summary>
        /// <param name="_paramSortFileByname1"></param>
        /// <param name="_paramSortFileByname2"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static int CompareFileNames
            (FileInfo _paramSortFileByname1, FileInfo _paramSortFileByname2)
        {
            // Orders by Name only, never the full path, through the culture-sensitive
            // CompareStrings, so "file10.txt" sorts before "file9.txt" because '1' precedes '9'.
            // The signature fits Comparison<FileInfo>, so it can be passed to Array.Sort. A null
            // FileInfo throws NullReferenceException in GetFileName.
            return (
                CompareStrings(GetFileName(_paramSortFileByname1),
                GetFileName(_paramSortFileByname2)));
        }


        internal static bool AlwaysTrue()
        {
            return (true);
        }


        internal static bool AlwaysFalse()
        {
            return (false);
        }

        /// <summary>
        /// Split keeps empty entries: "a;;b" split on ';' gives "a", "" and "b", and an empty text
        /// gives one empty item. A null text throws NullReferenceException, and the caller must
        /// cast the result back to string[].
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object SplitText(object text, char[] separators)
        {
            return ((string)text).Split(separators);
        }

        /// <summary>
        /// The string inequality operator compares ordinally and case-sensitively and accepts
        /// nulls: two nulls count as equal, while null and "" differ.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool AreStringsDifferent(object first, object second)
        {
            return (string)first != (string)second;
        }

        /// <summary>
        /// Returns false, rather than throwing, for null, empty or malformed paths and when access
        /// is denied, so false does not prove the directory is absent.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool DirectoryExists(object path)
        {
            return Directory.Exists((string)path);
        }

        /// <summary>
        /// Like DirectoryExists, answers false instead of throwing on bad paths or denied access.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool FileExists(object path)
        {
            return File.Exists((string)path);
        }

        /// <summary>
        /// Reads the sDirWks field of an OConfig; a null config throws NullReferenceException when
        /// the field is read.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetWorkDir(object config)
        {
            return ((configuration.OConfig)config).sDirWks;
        }

        /// <summary>
        /// string.Concat treats a null argument as empty, so ("a", null) gives "a".
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ConcatStrings(object first, object second)
        {
            return string.Concat((string)first, (string)second);
        }

        /// <summary>
        /// Encoding.Default depends on the runtime: the machine's ANSI code page on .NET Framework
        /// and UTF-8 on .NET Core and later, so text written with it may read differently on
        /// another machine.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetDefaultEncoding()
        {
            return Encoding.Default;
        }

        /// <summary>
        /// The pattern accepts * and ?; no match gives an empty array, and the array order is not
        /// guaranteed, so callers that need a fixed order must sort it, for example with
        /// CompareFileNames.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetFilesByPattern(object directory, object pattern)
        {
            return ((DirectoryInfo)directory).GetFiles((string)pattern);
        }

        /// <summary>
        /// The dimension is zero-based: for a 3 by 5 array, 0 gives 3 and 1 gives 5, and a
        /// dimension not below Rank throws IndexOutOfRangeException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetArrayLength(object array, int dimension)
        {
            return ((Array)array).GetLength(dimension);
        }

        /// <summary>
        /// Writes the text followed by the writer's NewLine; a null text writes only the line
        /// break.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void WriteLine(object writer, object text)
        {
            ((TextWriter)writer).WriteLine((string)text);
        }

        /// <summary>
        /// Casts to AccesBD, passes the request text to doREQ_ACT and returns its bool unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool ExecuteAction(object access, object request)
        {
            return ((AccesBD)access).doREQ_ACT((string)request);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ClearList(object list)
        {
            ((ArrayList)list).Clear();
        }

        /// <summary>
        /// Name is the last path segment with its extension, so C:\in\data.txt gives data.txt;
        /// FileInfo and DirectoryInfo both fit because both derive from FileSystemInfo.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetFileName(object info)
        {
            return ((FileSystemInfo)info).Name;
        }

        /// <summary>
        /// The index may run from 0 to Count: Count appends, a larger or negative index throws
        /// ArgumentOutOfRangeException, and later items shift up by one.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void InsertItem(object list, int index, object item)
        {
            ((ArrayList)list).Insert(index, item);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetFullPath(object info)
        {
            return ((FileSystemInfo)info).FullName;
        }

        /// <summary>
        /// Forwards all ten arguments to any2ansi; the three counters are passed by ref, so
        /// whatever the callee writes into them reaches the caller's variables, and its int result
        /// comes back as is.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int ConvertToAnsi(object converter, object text1, object text2, object text3, bool flag, int value1, int value2, ref long count1, ref long count2, ref long count3)
        {
            return ((Any2ansi)converter).any2ansi((string)text1, (string)text2, (string)text3, flag, value1, value2, ref count1, ref count2, ref count3);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetStringLength(object text)
        {
            return ((string)text).Length;
        }

        /// <summary>
        /// "AB" padded to 5 with '0' gives "AB000"; a width at or below the length returns the text
        /// unchanged and never truncates, and a negative width throws ArgumentOutOfRangeException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object PadRightChars(object text, int totalWidth, char paddingChar)
        {
            return ((string)text).PadRight(totalWidth, paddingChar);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ConcatThree(object first, object second, object third)
        {
            return string.Concat((string)first, (string)second, (string)third);
        }

        /// <summary>
        /// Today carries the local date with the time set to midnight, whereas GetNow keeps the
        /// time of day.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static DateTime GetToday()
        {
            return DateTime.Today;
        }

        /// <summary>
        /// Gives first minus second, negative when second is later; two Today values three days
        /// apart give Days 3 and TotalHours 72.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static TimeSpan SubtractDates(DateTime first, DateTime second)
        {
            return first - second;
        }

        /// <summary>
        /// ReadLine strips the line break and returns null at end of stream, so a read loop stops
        /// on null rather than on an empty line.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ReadLineText(object reader)
        {
            return ((TextReader)reader).ReadLine();
        }

        /// <summary>
        /// Close flushes buffered text and, for a StreamWriter, closes the underlying stream;
        /// without it the last buffered lines can be lost.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void CloseWriter(object writer)
        {
            ((TextWriter)writer).Close();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void CloseReader(object reader)
        {
            ((TextReader)reader).Close();
        }

        /// <summary>
        /// Casts to AccesBD and passes file name, table name and mode to ImporterFichier, returning
        /// its bool unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool ImportFile(object access, object fileName, object tableName, int mode)
        {
            return ((AccesBD)access).ImporterFichier((string)fileName, (string)tableName, mode);
        }

        /// <summary>
        /// Concat over objects calls ToString on each and treats null as empty: ("x", 5, null)
        /// gives "x5".
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ConcatObjects(object first, object second, object third)
        {
            return string.Concat(first, second, third);
        }

        /// <summary>
        /// Replaces the adapter's UpdateCommand, which UpdateDataSet then runs for every row in the
        /// Modified state.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetUpdateCommand(object adapter, object command)
        {
            ((OleDbDataAdapter)adapter).UpdateCommand = (OleDbCommand)command;
        }

        /// <summary>
        /// Returns null until an UpdateCommand has been set.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetUpdateCommand(object adapter)
        {
            return ((OleDbDataAdapter)adapter).UpdateCommand;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetParameters(object command)
        {
            return ((OleDbCommand)command).Parameters;
        }

        /// <summary>
        /// OleDb ignores parameter names and binds by position to ? placeholders, so calls must add
        /// parameters in the order the placeholders appear in the command text. sourceColumn names
        /// the DataTable column whose value each row supplies during Update, and size caps
        /// variable-length types.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object AddParameter(object parameters, object name, OleDbType type, int size, object sourceColumn)
        {
            return ((OleDbParameterCollection)parameters).Add((string)name, type, size, (string)sourceColumn);
        }

        /// <summary>
        /// Fill opens the connection if it is closed and closes it again afterwards; it creates the
        /// named table when missing and returns the number of rows added or refreshed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int FillDataSet(object adapter, object dataSet, object tableName)
        {
            return ((DbDataAdapter)adapter).Fill((DataSet)dataSet, (string)tableName);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static DateTime GetNow()
        {
            return DateTime.Now;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetTables(object dataSet)
        {
            return ((DataSet)dataSet).Tables;
        }

        /// <summary>
        /// The string indexer returns null when no table has that name instead of throwing, so the
        /// result needs a check before GetRows.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetTableByName(object tables, object name)
        {
            return ((DataTableCollection)tables)[(string)name];
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetRows(object table)
        {
            return ((DataTable)table).Rows;
        }

        /// <summary>
        /// InternalDataCollectionBase is the base of both DataTableCollection and
        /// DataRowCollection, so the same Count helper serves tables and rows.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetCount(object collection)
        {
            return ((InternalDataCollectionBase)collection).Count;
        }

        /// <summary>
        /// Zero-based; an index at or beyond Count throws IndexOutOfRangeException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetRowAt(object rows, int index)
        {
            return ((DataRowCollection)rows)[index];
        }

        /// <summary>
        /// An unknown column throws ArgumentException, and a database NULL comes back as
        /// DBNull.Value, not as null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetFieldValue(object row, object columnName)
        {
            return ((DataRow)row)[(string)columnName];
        }

        /// <summary>
        /// Parses under the current culture: "" or "12a" throws FormatException, null throws
        /// ArgumentNullException and "2147483648" throws OverflowException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int ParseInt(object text)
        {
            return int.Parse((string)text);
        }

        /// <summary>
        /// Each object is turned into text through ToString, null counting as empty.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ConcatValues(object first, object second)
        {
            return string.Concat(first, second);
        }

        /// <summary>
        /// Checking State first matters because ExecuteReader needs an open connection, and opening
        /// an already open OleDb connection throws InvalidOperationException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static ConnectionState GetConnectionState(object connection)
        {
            return ((DbConnection)connection).State;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void OpenConnection(object connection)
        {
            ((DbConnection)connection).Open();
        }

        /// <summary>
        /// The connection stays busy with this reader until it is closed, so the reader must be
        /// closed before another command runs on the same connection.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ExecuteQueryReader(object command)
        {
            return ((OleDbCommand)command).ExecuteReader();
        }

        /// <summary>
        /// Read must be called once before the first value is read; it returns false after the last
        /// row, leaving no current row.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool ReadNextRecord(object reader)
        {
            return ((DbDataReader)reader).Read();
        }

        /// <summary>
        /// An unknown column name throws, and a NULL value comes back as DBNull.Value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetReaderValue(object reader, object columnName)
        {
            return ((DbDataReader)reader)[(string)columnName];
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void CloseDataReader(object reader)
        {
            ((DbDataReader)reader).Close();
        }

        /// <summary>
        /// The cast fits connections, commands and adapters, which derive from Component; a DataSet
        /// derives from MarshalByValueComponent and would throw InvalidCastException here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void DisposeComponent(object component)
        {
            ((System.ComponentModel.Component)component).Dispose();
        }

        /// <summary>
        /// Assigning a value marks an Unchanged row as Modified, which is what makes UpdateDataSet
        /// send it; a value that cannot be stored in the column type throws ArgumentException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetFieldValue(object row, object columnName, object value)
        {
            ((DataRow)row)[(string)columnName] = value;
        }

        /// <summary>
        /// Accepts only a List&lt;DataRow&gt;; an ArrayList must go through ClearList instead, or
        /// the cast throws.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ClearRowList(object rows)
        {
            ((List<DataRow>)rows).Clear();
        }

        /// <summary>
        /// DateTime inequality compares Ticks only and ignores Kind, so a local and a UTC value
        /// with equal ticks count as equal.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool DateTimesDiffer(DateTime first, DateTime second)
        {
            return first != second;
        }

        /// <summary>
        /// Update sends each Added, Modified or Deleted row through the matching adapter command
        /// and returns the count of rows updated. A changed row without a command throws
        /// InvalidOperationException, and one that affects no record throws DBConcurrencyException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int UpdateDataSet(object adapter, object dataSet, object tableName)
        {
            return ((DbDataAdapter)adapter).Update((DataSet)dataSet, (string)tableName);
        }

        /// <summary>
        /// AcceptChanges marks every row Unchanged and drops Deleted rows, so a later Update sends
        /// nothing for them.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AcceptDataSetChanges(object dataSet)
        {
            ((DataSet)dataSet).AcceptChanges();
        }

        /// <summary>
        /// RejectChanges restores every row to the values held at the last AcceptChanges and
        /// discards added rows.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void RejectDataSetChanges(object dataSet)
        {
            ((DataSet)dataSet).RejectChanges();
        }

        /// <summary>
        /// Closing an already closed connection raises no error.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void CloseConnection(object connection)
        {
            ((DbConnection)connection).Close();
        }

        /// <summary>
        /// "7" padded left to 3 with '0' gives "007"; longer text is returned whole.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object PadLeftChars(object text, int totalWidth, char paddingChar)
        {
            return ((string)text).PadLeft(totalWidth, paddingChar);
        }

        /// <summary>
        /// The args must be an object[]: "{0};{1}" with "A" and "B" writes A;B, and a placeholder
        /// index beyond the array throws FormatException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void WriteFormattedLine(object writer, object format, object args)
        {
            ((TextWriter)writer).WriteLine((string)format, (object[])args);
        }

        /// <summary>
        /// File.Delete does not throw when the file is missing, but does throw when its directory
        /// is missing or the file is in use.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void DeleteFile(object path)
        {
            File.Delete((string)path);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void WriteEmptyLine(object writer)
        {
            ((TextWriter)writer).WriteLine();
        }

        /// <summary>
        /// Ordinals are zero-based; this test belongs before ToInt, because
        /// Convert.ToInt32(DBNull.Value) throws InvalidCastException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsFieldNull(object reader, int ordinal)
        {
            return ((DbDataReader)reader).IsDBNull(ordinal);
        }

        /// <summary>
        /// Convert.ToInt32 rounds to the nearest even number, so 2.5 gives 2 and 3.5 gives 4, while
        /// null gives 0.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int ToInt(object value)
        {
            return Convert.ToInt32(value);
        }

        /// <summary>
        /// Casts to AccesBD, passes the request text to doREQ_SEL and returns its result as object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object SelectRequest(object access, object request)
        {
            return ((AccesBD)access).doREQ_SEL((string)request);
        }

        /// <summary>
        /// The argument must be an object[]; null elements add nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ConcatArray(object values)
        {
            return string.Concat((object[])values);
        }

        /// <summary>
        /// Same placeholder rules as WriteFormattedLine, with exactly three arguments for {0} to
        /// {2}.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void WriteFormattedLineOfThree(object writer, object format, object arg0, object arg1, object arg2)
        {
            ((TextWriter)writer).WriteLine((string)format, arg0, arg1, arg2);
        }

        /// <summary>
        /// Ordinals run from 0 to FieldCount minus 1, so a loop over GetFieldCount with this and
        /// GetColumnValue lists a whole row.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetColumnName(object reader, int ordinal)
        {
            return ((DbDataReader)reader).GetName(ordinal);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetColumnValue(object reader, int ordinal)
        {
            return ((DbDataReader)reader).GetValue(ordinal);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetFieldCount(object reader)
        {
            return ((DbDataReader)reader).FieldCount;
        }

        /// <summary>
        /// An index outside 0 to Count minus 1 throws ArgumentOutOfRangeException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetListItem(object list, int index)
        {
            return ((ArrayList)list)[index];
        }

        /// <summary>
        /// Gives "\r\n" on Windows and "\n" on Unix systems.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetNewLine()
        {
            return Environment.NewLine;
        }

        /// <summary>
        /// Returns only the Message text, without inner exception or stack trace.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetExceptionMessage(object exception)
        {
            return ((Exception)exception).Message;
        }

        /// <summary>
        /// Ordinal and case-sensitive, so "Abc" and "abc" differ; nulls are accepted.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool AreStringsEqual(object first, object second)
        {
            return (string)first == (string)second;
        }

        /// <summary>
        /// Culture-sensitive under the current culture, unlike AreStringsEqual; a null first
        /// argument throws NullReferenceException, and a null second argument gives a positive
        /// result because any string sorts after null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int CompareStrings(object first, object second)
        {
            return ((string)first).CompareTo((string)second);
        }

    } // Fin Class DatabaseHelper
} // Fin Namespace DataExport
