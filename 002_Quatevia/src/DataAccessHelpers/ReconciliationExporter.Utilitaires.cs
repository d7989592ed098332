/*
 * Static wrappers on ReconciliationExporter that take plain object arguments, cast each one with
 * `as` to the expected type, and forward to a single framework or project call. There are also two
 * numbered enums. The wrappers share no state, so a caller composes them in order. For OleDb reads
 * the order is: check the connection state, open, run a reader, read records, fetch values, close
 * the reader, then close or dispose the connection. For adapter updates it is: set the update
 * command, add parameters, fill, edit rows, update, then accept or reject changes. An argument of
 * the wrong type becomes null through `as`, so most members then throw NullReferenceException.
 */
#pragma warning disable
namespace DataAccessHelpers
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.OleDb;
    using System.IO;
    using System.Runtime.CompilerServices;
    using System.Text;
    using QUATEVIA.API.PP.UTILS;
    using QUATEVIA.API.PP.UTILS.BD;

    internal partial class ReconciliationExporter
    {

        /// <summary>
        /// The first member is pinned to 41, and each later member counts up by one, so Code42
        /// through Code45 hold 42 through 45.
        /// </summary>
        public enum ResultCode
        {
            Code41 = 41,
            Code42,
            Code43,
            Code44,
            Code45
        }

        /// <summary>
        /// Operation1 through Operation8 hold 1 through 8. Values 9 to 19 are not defined, and
        /// Operation20 restarts the count, so Operation21 through Operation24 hold 21 through 24.
        /// </summary>
        public enum OperationKind
        {
            Operation1 = 1,
            Operation2,
            Operation3,
            Operation4,
            Operation5,
            Operation6,
            Operation7,
            Operation8,
            Operation20 = 20,
            Operation21,
            Operation22,
            Operation23,
            Operation24
        }

        /// <summary>
        /// Its signature matches Comparison&lt;FileInfo&gt;, so it can be passed to a sort. It
        /// orders by Name only, through CompareStrings, which is culture-sensitive and case-aware
        /// rather than ordinal.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static int CompareFileNames(FileInfo first, FileInfo second)
        {
            return CompareStrings(GetName2(first), GetName2(second));
        }

        /// <summary>
        /// Returns the constant with no condition and no side effect.
        /// </summary>
        internal static bool ReturnTrue()
        {
            return true;
        }

        internal static bool ReturnFalse()
        {
            return false;
        }

        /// <summary>
        /// Returns the string[] boxed as object. Adjacent separators give empty entries, so "a;;b"
        /// split on ';' yields "a", "", "b". A null or empty separator array splits on white space.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object SplitString(object text, char[] separators)
        {
            return (text as string).Split(separators);
        }

        /// <summary>
        /// Uses the string inequality operator, which compares characters ordinally and
        /// case-sensitively. Two non-string arguments both become null and count as equal, so this
        /// returns false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool NotEqualStrings(object left, object right)
        {
            return (left as string) != (right as string);
        }

        /// <summary>
        /// A null or malformed path gives false rather than an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool DirectoryExists(object path)
        {
            return Directory.Exists(path as string);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool FileExists(object path)
        {
            return File.Exists(path as string);
        }

        /// <summary>
        /// Reads the sDirWks field of configuration.OConfig.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetWorkingDirectory(object config)
        {
            return (config as configuration.OConfig).sDirWks;
        }

        /// <summary>
        /// Concatenation turns null operands into empty strings, so a non-string argument adds
        /// nothing and does not throw.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatTwoStrings(object first, object second)
        {
            return (first as string) + (second as string);
        }

        /// <summary>
        /// The encoding returned depends on the runtime and on system settings, so text written
        /// with it may differ between machines.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDefaultEncoding()
        {
            return Encoding.Default;
        }

        /// <summary>
        /// The pattern accepts the * and ? wildcards. A match-free pattern returns an empty
        /// FileInfo array, not null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetFilesByPattern(object directory, object pattern)
        {
            return (directory as DirectoryInfo).GetFiles(pattern as string);
        }

        /// <summary>
        /// Dimensions are zero-based. Dimension 0 of a one-dimensional array is its element count,
        /// and a dimension at or beyond Rank throws IndexOutOfRangeException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetArrayLength(object array, int dimension)
        {
            return (array as Array).GetLength(dimension);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void WriteTextLine(object writer, object text)
        {
            (writer as TextWriter).WriteLine(text as string);
        }

        /// <summary>
        /// Passes the query text unchanged to doREQ_ACT and returns its boolean result as is.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ExecuteAction(object database, object query)
        {
            return (database as AccesBD).doREQ_ACT(query as string);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ClearList(object list)
        {
            (list as ArrayList).Clear();
        }

        /// <summary>
        /// Returns only the final path segment, for example "a.txt" for C:\x\a.txt.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetName2(object info)
        {
            return (info as FileSystemInfo).Name;
        }

        /// <summary>
        /// The index must lie between 0 and Count inclusive, or ArgumentOutOfRangeException is
        /// thrown. Inserting at Count appends.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InsertItem(object list, int index, object item)
        {
            (list as ArrayList).Insert(index, item);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetFullName(object info)
        {
            return (info as FileSystemInfo).FullName;
        }

        /// <summary>
        /// The three counters are passed by reference, so any values any2ansi writes into them
        /// reach the caller's variables.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int ConvertAnsi(object converter, object sourceFile, object targetFile, object parameter, bool enabled, int firstValue, int secondValue, ref long firstCount, ref long secondCount, ref long thirdCount)
        {
            return (converter as Any2ansi).any2ansi(sourceFile as string, targetFile as string, parameter as string, enabled, firstValue, secondValue, ref firstCount, ref secondCount, ref thirdCount);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetLength2(object text)
        {
            return (text as string).Length;
        }

        /// <summary>
        /// Pads on the right up to the given total width, so "AB" with width 5 and '0' gives
        /// "AB000". If the width is not greater than the length, the string comes back unchanged
        /// and is never truncated.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object PadRightString(object text, int width, char padding)
        {
            return (text as string).PadRight(width, padding);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatThreeStrings(object first, object second, object third)
        {
            return (first as string) + (second as string) + (third as string);
        }

        /// <summary>
        /// Returns the current local date with the time of day set to midnight.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DateTime GetToday()
        {
            return DateTime.Today;
        }

        /// <summary>
        /// Returns first minus second. Today minus a date three days earlier gives a TimeSpan whose
        /// Days is 3, and a later second date gives a negative span.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static TimeSpan SubtractDates(DateTime first, DateTime second)
        {
            return first - second;
        }

        /// <summary>
        /// Returns null once the end of the stream is reached, which callers can use to end a read
        /// loop.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ReadTextLine(object reader)
        {
            return (reader as TextReader).ReadLine();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CloseWriter(object writer)
        {
            (writer as TextWriter).Close();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CloseReader(object reader)
        {
            (reader as TextReader).Close();
        }

        /// <summary>
        /// Forwards source, target and mode unchanged to ImporterFichier and returns its result.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ImportFile(object database, object source, object target, int mode)
        {
            return (database as AccesBD).ImporterFichier(source as string, target as string, mode);
        }

        /// <summary>
        /// string.Concat calls ToString on each argument and treats null as empty, so arguments of
        /// any type are accepted.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatThreeObjects(object first, object second, object third)
        {
            return string.Concat(first, second, third);
        }

        /// <summary>
        /// Must be set before UpdateDataSet, because the adapter uses this command for rows in the
        /// Modified state.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetUpdateCommand(object adapter, object command)
        {
            (adapter as OleDbDataAdapter).UpdateCommand = (command as OleDbCommand);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetUpdateCommand(object adapter)
        {
            return (adapter as OleDbDataAdapter).UpdateCommand;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetParameters(object command)
        {
            return (command as OleDbCommand).Parameters;
        }

        /// <summary>
        /// OleDb binds parameters by position, not by name, so they must be added in the order of
        /// the placeholders in the command text. The source column tells the adapter which DataRow
        /// column fills the parameter during an update.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object AddParameter(object parameters, object name, OleDbType type, int size, object sourceColumn)
        {
            return (parameters as OleDbParameterCollection).Add(name as string, type, size, sourceColumn as string);
        }

        /// <summary>
        /// Returns the number of rows added to the named table, creating the table if the DataSet
        /// lacks it. The adapter opens and closes a closed connection itself.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int FillDataSet(object adapter, object dataSet, object tableName)
        {
            return (adapter as OleDbDataAdapter).Fill(dataSet as DataSet, tableName as string);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DateTime GetNow()
        {
            return DateTime.Now;
        }

        /// <summary>
        /// Returns the DataTableCollection; GetTableByName and GetCount then work on it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTables(object dataSet)
        {
            return (dataSet as DataSet).Tables;
        }

        /// <summary>
        /// Gives null when no table has that name.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTableByName(object tables, object name)
        {
            return (tables as DataTableCollection)[name as string];
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRows(object table)
        {
            return (table as DataTable).Rows;
        }

        /// <summary>
        /// Both DataTableCollection and DataRowCollection derive from InternalDataCollectionBase,
        /// so this counts either tables or rows.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetCount(object collection)
        {
            return (collection as InternalDataCollectionBase).Count;
        }

        /// <summary>
        /// Valid indexes run from 0 to GetCount minus one.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRowAt(object rows, int index)
        {
            return (rows as DataRowCollection)[index];
        }

        /// <summary>
        /// Throws ArgumentException if the row's table has no column with that name. A database
        /// null comes back as DBNull.Value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRowValue(object row, object columnName)
        {
            return (row as DataRow)[columnName as string];
        }

        /// <summary>
        /// Throws ArgumentNullException for null, FormatException for non-numeric text, and
        /// OverflowException for values outside the int range.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int ParseInt(object text)
        {
            return int.Parse(text as string);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatTwoObjects(object first, object second)
        {
            return string.Concat(first, second);
        }

        /// <summary>
        /// Check this before OpenConnection, because opening a connection that is already open
        /// throws InvalidOperationException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static ConnectionState GetConnectionState(object connection)
        {
            return (connection as System.Data.OleDb.OleDbConnection).State;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void OpenConnection(object connection)
        {
            (connection as System.Data.OleDb.OleDbConnection).Open();
        }

        /// <summary>
        /// Needs an open connection. The returned reader stays positioned before the first record
        /// until ReadRecord is called.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object RunReader(object command)
        {
            return (command as OleDbCommand).ExecuteReader();
        }

        /// <summary>
        /// Advances to the next record and returns false once no records remain. It must succeed
        /// before any value is read.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ReadRecord(object reader)
        {
            return (reader as OleDbDataReader).Read();
        }

        /// <summary>
        /// Throws IndexOutOfRangeException for an unknown column name. A database null comes back
        /// as DBNull.Value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetReaderValue(object reader, object columnName)
        {
            return (reader as OleDbDataReader)[columnName as string];
        }

        /// <summary>
        /// Close the reader before running another command on the same connection, since an open
        /// reader keeps the connection busy.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CloseDataReader(object reader)
        {
            (reader as OleDbDataReader).Close();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DisposeConnection(object connection)
        {
            (connection as System.Data.OleDb.OleDbConnection).Dispose();
        }

        /// <summary>
        /// Changing a value marks an unchanged row as Modified, which is what makes UpdateDataSet
        /// send it through the update command.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetRowValue(object row, object columnName, object value)
        {
            (row as System.Data.DataRow)[columnName as string] = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ClearRowList(object list)
        {
            (list as List<DataRow>).Clear();
        }

        /// <summary>
        /// Compares Ticks only and ignores DateTimeKind, so equal tick counts with different kinds
        /// count as equal.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool DatesDiffer(DateTime first, DateTime second)
        {
            return first != second;
        }

        /// <summary>
        /// Sends the pending changes in the named table through the adapter's commands and returns
        /// the number of rows it updated successfully.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int UpdateDataSet(object adapter, object dataSet, object tableName)
        {
            return (adapter as OleDbDataAdapter).Update(dataSet as DataSet, tableName as string);
        }

        /// <summary>
        /// Marks every row as Unchanged and keeps the current values. Calling it instead of
        /// UpdateDataSet drops the pending edits without writing them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AcceptDataSetChanges(object dataSet)
        {
            (dataSet as DataSet).AcceptChanges();
        }

        /// <summary>
        /// Restores each row's original values and discards added rows, undoing all edits since the
        /// last accept.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RejectDataSetChanges(object dataSet)
        {
            (dataSet as DataSet).RejectChanges();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CloseConnection(object connection)
        {
            (connection as OleDbConnection).Close();
        }

        /// <summary>
        /// Pads on the left, so "7" with width 3 and '0' gives "007". If the width is not greater
        /// than the length, the string is returned unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object PadLeftString(object text, int width, char padding)
        {
            return (text as string).PadLeft(width, padding);
        }

        /// <summary>
        /// The args value must be an object[], whose items fill the format placeholders {0}, {1}
        /// and so on by index.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void WriteFormattedLine(object writer, object format, object args)
        {
            (writer as TextWriter).WriteLine(format as string, args as object[]);
        }

        /// <summary>
        /// Deleting a file that does not exist throws no exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DeleteFile(object path)
        {
            File.Delete(path as string);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void WriteEmptyLine(object writer)
        {
            (writer as TextWriter).WriteLine();
        }

        /// <summary>
        /// Check this before converting a value, because Convert.ToInt32 on DBNull throws
        /// InvalidCastException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsNullAt(object reader, int ordinal)
        {
            return (reader as OleDbDataReader).IsDBNull(ordinal);
        }

        /// <summary>
        /// A null reference gives 0. Doubles are rounded to the nearest even integer, so 2.5
        /// becomes 2 and 3.5 becomes 4.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int ToInt32(object value)
        {
            return Convert.ToInt32(value);
        }

        /// <summary>
        /// Passes the query unchanged to doREQ_SEL and returns its result as an object for the
        /// caller to cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object SelectData(object database, object query)
        {
            return (database as AccesBD).doREQ_SEL(query as string);
        }

        /// <summary>
        /// Null array elements count as empty strings in the concatenated result.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatArray(object values)
        {
            return string.Concat(values as object[]);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void WriteFormattedLineWithThreeArgs(object writer, object format, object first, object second, object third)
        {
            (writer as TextWriter).WriteLine(format as string, first, second, third);
        }

        /// <summary>
        /// The ordinal runs from 0 to GetFieldCount minus one, so a caller can loop over every
        /// column of the current record.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetColumnName(object reader, int ordinal)
        {
            return (reader as OleDbDataReader).GetName(ordinal);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetColumnValue(object reader, int ordinal)
        {
            return (reader as OleDbDataReader).GetValue(ordinal);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetFieldCount(object reader)
        {
            return (reader as OleDbDataReader).FieldCount;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetListItem(object list, int index)
        {
            return (list as ArrayList)[index];
        }

        /// <summary>
        /// Returns the line separator of the current platform.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetNewLine()
        {
            return Environment.NewLine;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetExceptionMessage(object exception)
        {
            return (exception as Exception).Message;
        }

        /// <summary>
        /// Uses the ordinal, case-sensitive string equality operator. Two non-string arguments both
        /// become null and compare as equal.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool EqualStrings(object left, object right)
        {
            return (left as string) == (right as string);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int CompareStrings(object left, object right)
        {
            return (left as string).CompareTo(right as string);
        }
    }
}
