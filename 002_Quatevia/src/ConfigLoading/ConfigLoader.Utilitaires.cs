/*
 * Thin static wrappers that take loosely typed object arguments, cast each one to a concrete
 * framework or library type, and forward it to a single call on that type. Callers can hold every
 * value as object and still reach strings, files, text readers and writers, ArrayLists, DataSets
 * and OleDb or ADO.NET objects through one uniform set of helpers. A wrong runtime type makes a
 * cast throw InvalidCastException. A null target makes the instance call throw
 * NullReferenceException. Ordering comes only from the wrapped APIs, for example an open
 * connection before a reader and a Read before each value. Two enums at the end hold fixed numeric
 * step codes.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using QUATEVIA.API.PP.UTILS;
using QUATEVIA.API.PP.UTILS.BD;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;


namespace ConfigLoading
{
    internal partial class ConfigLoader
    {
        /// <summary>
        /// Has the Comparison&lt;FileInfo&gt; shape, so it can be passed to a sort. It compares
        /// only the Name, never the directory, so two files with the same name in different folders
        /// compare equal (returns 0).
        /// </summary>
        private static int CompareFileNames(FileInfo first, FileInfo second)
        {
            return CompareStrings(GetFileName(first), GetFileName(second));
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
        /// Empty entries are kept: "a,,b" split on ',' gives three items, "a", "" and "b". A null
        /// or empty separator array splits on whitespace instead.
        /// </summary>
        internal static object SplitString(object text, char[] separators)
        {
            return ((string)text).Split(separators);
        }

        /// <summary>
        /// String inequality compares by ordinal value, not by reference, and two nulls count as
        /// equal.
        /// </summary>
        internal static bool IsStringNotEqual(object first, object second)
        {
            return (string)first != (string)second;
        }

        /// <summary>
        /// Returns false instead of throwing for a null, malformed or inaccessible path, so false
        /// does not prove the directory is absent.
        /// </summary>
        internal static bool DirectoryExists(object path)
        {
            return Directory.Exists((string)path);
        }

        internal static bool FileExists(object path)
        {
            return File.Exists((string)path);
        }

        /// <summary>
        /// Reads the sDirWks field from a configuration.OConfig and returns it unchanged.
        /// </summary>
        internal static object GetWorkDirectory(object config)
        {
            return ((configuration.OConfig)config).sDirWks;
        }

        /// <summary>
        /// Null operands are treated as empty strings, so (null, "x") yields "x".
        /// </summary>
        internal static object ConcatStrings(object first, object second)
        {
            return string.Concat((string)first, (string)second);
        }

        /// <summary>
        /// Which encoding Encoding.Default means depends on the runtime the program runs on.
        /// </summary>
        internal static object GetDefaultEncoding()
        {
            return Encoding.Default;
        }

        /// <summary>
        /// The order of the returned FileInfo array is not guaranteed, so callers that need a
        /// stable order can sort it with CompareFileNames.
        /// </summary>
        internal static object GetFilesByPattern(object directory, object pattern)
        {
            return ((DirectoryInfo)directory).GetFiles((string)pattern);
        }

        /// <summary>
        /// For a one-dimensional array, dimension 0 gives its Length. A dimension past the array's
        /// rank throws IndexOutOfRangeException.
        /// </summary>
        internal static int GetArrayLength(object array, int dimension)
        {
            return ((Array)array).GetLength(dimension);
        }

        internal static void WriteTextLine(object writer, object line)
        {
            ((TextWriter)writer).WriteLine((string)line);
        }

        internal static bool ExecuteAction(object database, object query)
        {
            return ((AccesBD)database).doREQ_ACT((string)query);
        }

        internal static void ClearList(object list)
        {
            ((ArrayList)list).Clear();
        }

        /// <summary>
        /// For a file dir\a.txt this returns "a.txt". GetFullName returns the whole path instead.
        /// </summary>
        internal static object GetFileName(object file)
        {
            return ((FileSystemInfo)file).Name;
        }

        /// <summary>
        /// Later items shift up by one. An index equal to Count appends, and a larger index throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        internal static void InsertItem(object list, int index, object item)
        {
            ((ArrayList)list).Insert(index, item);
        }

        internal static object GetFullName(object file)
        {
            return ((FileSystemInfo)file).FullName;
        }

        /// <summary>
        /// The three counters are passed by ref so the values Any2ansi.any2ansi writes into them
        /// reach the caller. Its int result is returned as is.
        /// </summary>
        internal static int ConvertToAnsi(object converter, object source, object target, object format, bool flag, int start, int length, ref long readCount, ref long writtenCount, ref long errorCount)
        {
            return ((Any2ansi)converter).any2ansi((string)source, (string)target, (string)format, flag, start, length, ref readCount, ref writtenCount, ref errorCount);
        }

        internal static int GetStringLength(object text)
        {
            return ((string)text).Length;
        }

        /// <summary>
        /// "ab" with width 5 and '0' gives "ab000". A string already at or beyond the width comes
        /// back unchanged.
        /// </summary>
        internal static object PadRightChars(object text, int totalWidth, char paddingChar)
        {
            return ((string)text).PadRight(totalWidth, paddingChar);
        }

        /// <summary>
        /// Each argument is cast to string, so a non-string argument throws. ConcatObjects instead
        /// accepts any objects and uses ToString.
        /// </summary>
        internal static object ConcatThreeStrings(object first, object second, object third)
        {
            return string.Concat((string)first, (string)second, (string)third);
        }

        internal static DateTime GetToday()
        {
            return DateTime.Today;
        }

        /// <summary>
        /// Today minus an earlier date gives a positive span, for example three days apart gives
        /// 3.00:00:00.
        /// </summary>
        internal static TimeSpan SubtractDates(DateTime first, DateTime second)
        {
            return first - second;
        }

        /// <summary>
        /// Returns null at the end of the stream, which is the condition a read loop must stop on.
        /// </summary>
        internal static object ReadTextLine(object reader)
        {
            return ((TextReader)reader).ReadLine();
        }

        internal static void CloseWriter(object writer)
        {
            ((TextWriter)writer).Close();
        }

        internal static void CloseReader(object reader)
        {
            ((TextReader)reader).Close();
        }

        internal static bool ImportFile(object database, object fileName, object tableName, int mode)
        {
            return ((AccesBD)database).ImporterFichier((string)fileName, (string)tableName, mode);
        }

        /// <summary>
        /// Nulls become empty strings, and other values are turned into text with ToString.
        /// </summary>
        internal static object ConcatObjects(object first, object second, object third)
        {
            return string.Concat(first, second, third);
        }

        /// <summary>
        /// DbDataAdapter.Update uses this command for rows in the Modified state, so it must be set
        /// before UpdateDataSet.
        /// </summary>
        internal static void SetUpdateCommand(object adapter, object command)
        {
            ((OleDbDataAdapter)adapter).UpdateCommand = (OleDbCommand)command;
        }

        internal static object GetUpdateCommand(object adapter)
        {
            return ((OleDbDataAdapter)adapter).UpdateCommand;
        }

        internal static object GetParameters(object command)
        {
            return ((OleDbCommand)command).Parameters;
        }

        /// <summary>
        /// The source column binds the parameter to that DataRow column, so Update fills it from
        /// each row. OleDb parameters are positional, so the Add order must match the order of the
        /// ? placeholders.
        /// </summary>
        internal static object AddParameter(object parameters, object name, OleDbType type, int size, object sourceColumn)
        {
            return ((OleDbParameterCollection)parameters).Add((string)name, type, size, (string)sourceColumn);
        }

        /// <summary>
        /// Creates the named table if it does not exist and returns the number of rows added.
        /// </summary>
        internal static int FillDataSet(object adapter, object dataSet, object tableName)
        {
            return ((DbDataAdapter)adapter).Fill((DataSet)dataSet, (string)tableName);
        }

        internal static DateTime GetNow()
        {
            return DateTime.Now;
        }

        internal static object GetTables(object dataSet)
        {
            return ((DataSet)dataSet).Tables;
        }

        /// <summary>
        /// The string indexer returns null when no table has that name.
        /// </summary>
        internal static object GetTableByName(object tables, object name)
        {
            return ((DataTableCollection)tables)[(string)name];
        }

        internal static object GetRows(object table)
        {
            return ((DataTable)table).Rows;
        }

        /// <summary>
        /// Works for both DataTableCollection and DataRowCollection, since both derive from
        /// InternalDataCollectionBase.
        /// </summary>
        internal static int GetCount(object collection)
        {
            return ((InternalDataCollectionBase)collection).Count;
        }

        internal static object GetRowAt(object rows, int index)
        {
            return ((DataRowCollection)rows)[index];
        }

        /// <summary>
        /// An unknown column throws ArgumentException. A database null comes back as DBNull.Value,
        /// not null.
        /// </summary>
        internal static object GetRowValue(object row, object column)
        {
            return ((DataRow)row)[(string)column];
        }

        /// <summary>
        /// " 42 " parses to 42. Non-numeric text throws FormatException and out-of-range text
        /// throws OverflowException.
        /// </summary>
        internal static int ParseInt(object text)
        {
            return int.Parse((string)text);
        }

        internal static object ConcatValues(object first, object second)
        {
            return string.Concat(first, second);
        }

        internal static ConnectionState GetConnectionState(object connection)
        {
            return ((DbConnection)connection).State;
        }

        /// <summary>
        /// Open throws InvalidOperationException on an already open connection, so callers check
        /// GetConnectionState first.
        /// </summary>
        internal static void OpenConnection(object connection)
        {
            ((DbConnection)connection).Open();
        }

        /// <summary>
        /// The command's connection must already be open.
        /// </summary>
        internal static object OpenReader(object command)
        {
            return ((OleDbCommand)command).ExecuteReader();
        }

        /// <summary>
        /// Must be called before the first value is read. It returns false once no rows remain.
        /// </summary>
        internal static bool ReadRecord(object reader)
        {
            return ((DbDataReader)reader).Read();
        }

        internal static object GetReaderValue(object reader, object column)
        {
            return ((DbDataReader)reader)[(string)column];
        }

        /// <summary>
        /// Close the reader before running another command on the same connection.
        /// </summary>
        internal static void CloseDataReader(object reader)
        {
            ((DbDataReader)reader).Close();
        }

        internal static void DisposeComponent(object component)
        {
            ((Component)component).Dispose();
        }

        /// <summary>
        /// Setting a value on an Unchanged row marks it Modified, which is what makes UpdateDataSet
        /// send it.
        /// </summary>
        internal static void SetRowValue(object row, object column, object value)
        {
            ((DataRow)row)[(string)column] = value;
        }

        internal static void ClearRowList(object rows)
        {
            ((List<DataRow>)rows).Clear();
        }

        internal static bool AreDatesNotEqual(DateTime first, DateTime second)
        {
            return first != second;
        }

        /// <summary>
        /// Returns the count of rows written. By default the adapter accepts changes on each row
        /// that succeeds.
        /// </summary>
        internal static int UpdateDataSet(object adapter, object dataSet, object tableName)
        {
            return ((DbDataAdapter)adapter).Update((DataSet)dataSet, (string)tableName);
        }

        /// <summary>
        /// Marks all pending edits as committed in memory. After this, Update sends nothing for
        /// those rows.
        /// </summary>
        internal static void AcceptDataSetChanges(object dataSet)
        {
            ((DataSet)dataSet).AcceptChanges();
        }

        /// <summary>
        /// Restores rows to their last accepted values, discarding edits that were not yet written.
        /// </summary>
        internal static void RejectDataSetChanges(object dataSet)
        {
            ((DataSet)dataSet).RejectChanges();
        }

        internal static void CloseConnection(object connection)
        {
            ((DbConnection)connection).Close();
        }

        /// <summary>
        /// "7" with width 3 and '0' gives "007".
        /// </summary>
        internal static object PadLeftChars(object text, int totalWidth, char paddingChar)
        {
            return ((string)text).PadLeft(totalWidth, paddingChar);
        }

        /// <summary>
        /// The object array supplies the format arguments: "{0};{1}" with {"a", 1} writes "a;1".
        /// </summary>
        internal static void WriteFormattedLine(object writer, object format, object args)
        {
            ((TextWriter)writer).WriteLine((string)format, (object[])args);
        }

        /// <summary>
        /// Deleting a path that does not exist raises no exception.
        /// </summary>
        internal static void DeleteFile(object path)
        {
            File.Delete((string)path);
        }

        internal static void WriteEmptyLine(object writer)
        {
            ((TextWriter)writer).WriteLine();
        }

        /// <summary>
        /// Check this before converting a column value, because DBNull does not convert to numbers.
        /// </summary>
        internal static bool IsColumnNull(object reader, int ordinal)
        {
            return ((DbDataReader)reader).IsDBNull(ordinal);
        }

        /// <summary>
        /// null gives 0 and DBNull throws InvalidCastException. Doubles round to even, so 2.5 gives
        /// 2 and 3.5 gives 4.
        /// </summary>
        internal static int ToInt(object value)
        {
            return Convert.ToInt32(value);
        }

        internal static object ExecuteSelect(object database, object query)
        {
            return ((AccesBD)database).doREQ_SEL((string)query);
        }

        /// <summary>
        /// Null elements in the array contribute empty strings.
        /// </summary>
        internal static object ConcatArray(object values)
        {
            return string.Concat((object[])values);
        }

        internal static void WriteFormattedLineFour(object writer, object format, object first, object second, object third)
        {
            ((TextWriter)writer).WriteLine((string)format, first, second, third);
        }

        /// <summary>
        /// Ordinals run from 0 to GetFieldCount minus one.
        /// </summary>
        internal static object GetColumnName(object reader, int ordinal)
        {
            return ((DbDataReader)reader).GetName(ordinal);
        }

        internal static object GetColumnValue(object reader, int ordinal)
        {
            return ((DbDataReader)reader).GetValue(ordinal);
        }

        internal static int GetFieldCount(object reader)
        {
            return ((DbDataReader)reader).FieldCount;
        }

        /// <summary>
        /// The index must be below the list's Count, otherwise ArgumentOutOfRangeException is
        /// thrown.
        /// </summary>
        internal static object GetItemAt(object list, int index)
        {
            return ((ArrayList)list)[index];
        }

        internal static object GetNewLine()
        {
            return Environment.NewLine;
        }

        internal static object GetExceptionMessage(object exception)
        {
            return ((Exception)exception).Message;
        }

        internal static bool AreStringsEqual(object first, object second)
        {
            // Ordinal value equality. CompareStrings is culture-sensitive, so the two checks can
            // rank strings differently.
            return (string)first == (string)second;
        }

        internal static int CompareStrings(object first, object second)
        {
            // Negative, zero or positive result. A null argument sorts first, while a null first
            // operand throws.
            return ((string)first).CompareTo((string)second);
        }

        public enum ProcessStep
        {
            /// <summary>
            /// Values are explicit, so casting to int yields fixed codes. The range 9 to 19 is
            /// unused.
            /// </summary>
            Oui = 1,
            Non = 2,
            GHS = 3,
            ListeNonUtilisation = 4,
            Restard_GHS_1er_Filtrage = 5,
            TestRead2010_2 = 6,
            ListeUtilisation = 7,
            Autre = 8,

            //liste des avertissements
            Contige_StEtabAT_NoDEA_ATAutrepmsi = 20,
            Contige_StEtabAT_NoDEA_SansAT = 21,
            Contige_StEtabAT_DEA_ATAutrepmsi = 22,
            ContigeStEtabAT_NoDEA_ATAutrepmsi_Sans_NAS_AT = 23,
            ContigeStEtabAT_NoDEA_ATAutrepmsi_Sans_NAAT_AT = 24
        };

        public enum AlternateStep
        {
            /// <summary>
            /// Codes 41 to 45 do not overlap any ProcessStep value.
            /// </summary>
            RSA_AFFECT_CONVENTIONNELLE=41,
            RSA_AFFECT_CONVENTIONNELLE_ET=42,
            RSF_AFFECT_CONVENTIONNELLE=43,
            RSP_AFFECT_CONVENTIONNELLE=44,
            RSP_AFFECT_CONVENTIONNELLE_ET=45
        };
    }
}
