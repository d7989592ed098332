/*
 * Gives the other parts of CorrespondenceExporter a set of static one-step helpers for
 * configuration, files, text streams, strings, dates, OleDb data adapters, data sets, readers and
 * the AccesBD and Any2ansi helpers. Most take their arguments as object, cast them to the concrete
 * type, and make a single call or property read. A wrong runtime type raises InvalidCastException
 * at the cast, not inside the call. The methods keep no state of their own, so any needed order of
 * calls, such as opening before reading, is up to the caller.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.IO;
using System.Text;

using QUATEVIA.API.PP.UTILS;
using QUATEVIA.API.PP.UTILS.BD;

using configuration;

namespace App.Versioning
{
	internal partial class CorrespondenceExporter
	{
		internal static object GetWorkDirectory(object config)
		{
			return ((OConfig)config).sDirWks;
		}

		/// <summary>
		/// Casting null to string is allowed, and string.Concat treats a null part as empty, so
		/// ("a", null) gives "a".
		/// </summary>
		internal static object ConcatStrings(object first, object second)
		{
			return string.Concat((string)first, (string)second);
		}

		internal static object GetDefaultEncoding()
		{
			return Encoding.Default;
		}

		/// <summary>
		/// Returns a FileInfo array boxed as object. It is empty when nothing matches the pattern,
		/// and the call throws if the directory does not exist.
		/// </summary>
		internal static object ListFiles(object directory, object pattern)
		{
			return ((DirectoryInfo)directory).GetFiles((string)pattern);
		}

		/// <summary>
		/// The dimension is zero-based, and one at or above the array's rank throws
		/// IndexOutOfRangeException.
		/// </summary>
		internal static int GetArrayLength(object array, int dimension)
		{
			return ((Array)array).GetLength(dimension);
		}

		internal static void WriteTextLine(object writer, object text)
		{
			((TextWriter)writer).WriteLine((string)text);
		}

		internal static bool ExecuteAction(object session, object query)
		{
			return ((AccesBD)session).doREQ_ACT((string)query);
		}

		internal static void ClearList(object list)
		{
			((ArrayList)list).Clear();
		}

		internal static object GetFileName(object info)
		{
			return ((FileSystemInfo)info).Name;
		}

		internal static void InsertItem(object list, int index, object item)
		{
			((ArrayList)list).Insert(index, item);
		}

		internal static object GetFullPath(object info)
		{
			return ((FileSystemInfo)info).FullName;
		}

		/// <summary>
		/// The three counters are passed by ref, so any update any2ansi makes to them shows up in
		/// the caller's variables after the call.
		/// </summary>
		internal static int ConvertToAnsi(object converter, object first, object second, object third, bool flag, int firstNumber, int secondNumber, ref long firstCounter, ref long secondCounter, ref long thirdCounter)
		{
			return ((Any2ansi)converter).any2ansi((string)first, (string)second, (string)third, flag, firstNumber, secondNumber, ref firstCounter, ref secondCounter, ref thirdCounter);
		}

		internal static int GetStringLength(object text)
		{
			return ((string)text).Length;
		}

		/// <summary>
		/// Pads only up to totalWidth. For example, "ab" with width 5 and '0' gives "ab000", while
		/// a longer text comes back unchanged.
		/// </summary>
		internal static object PadRightText(object text, int totalWidth, char paddingChar)
		{
			return ((string)text).PadRight(totalWidth, paddingChar);
		}

		internal static object ConcatThree(object first, object second, object third)
		{
			return string.Concat((string)first, (string)second, (string)third);
		}

		internal static DateTime GetToday()
		{
			return DateTime.Today;
		}

		/// <summary>
		/// The order matters. Today minus an earlier date gives a positive span, and swapping the
		/// arguments gives a negative one.
		/// </summary>
		internal static TimeSpan GetDateDifference(DateTime first, DateTime second)
		{
			return first - second;
		}

		/// <summary>
		/// Returns null at the end of the stream, which is the usual stop condition for a read
		/// loop.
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

		internal static bool ImportFile(object session, object fileName, object tableName, int mode)
		{
			return ((AccesBD)session).ImporterFichier((string)fileName, (string)tableName, mode);
		}

		/// <summary>
		/// Unlike ConcatThree, the arguments need not be strings. Each is turned to text and null
		/// counts as empty, so ("a", 5, null) gives "a5".
		/// </summary>
		internal static object ConcatObjects(object first, object second, object third)
		{
			return string.Concat(first, second, third);
		}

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
		/// The source column binds the parameter to a column of each changed row, so UpdateDataSet
		/// can fill it per row through the adapter's UpdateCommand.
		/// </summary>
		internal static object AddParameter(object parameters, object name, OleDbType type, int size, object sourceColumn)
		{
			return ((OleDbParameterCollection)parameters).Add((string)name, type, size, (string)sourceColumn);
		}

		/// <summary>
		/// Returns the number of rows added and creates the named table in the data set if it is
		/// not there yet.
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

		internal static object GetTableByName(object tables, object name)
		{
			return ((DataTableCollection)tables)[(string)name];
		}

		internal static object GetRows(object table)
		{
			return ((DataTable)table).Rows;
		}

		/// <summary>
		/// Works for any collection derived from InternalDataCollectionBase, such as the
		/// DataTableCollection and DataRowCollection that GetTables and GetRows return.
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
		/// An unknown column name throws ArgumentException, and a database null comes back as
		/// DBNull.Value, not as null.
		/// </summary>
		internal static object GetRowValue(object row, object columnName)
		{
			return ((DataRow)row)[(string)columnName];
		}

		/// <summary>
		/// A null argument throws ArgumentNullException, non-numeric text throws FormatException,
		/// and values outside the int range throw OverflowException.
		/// </summary>
		internal static int ParseInt(object text)
		{
			return int.Parse((string)text);
		}

		internal static object ConcatPair(object first, object second)
		{
			return string.Concat(first, second);
		}

		internal static ConnectionState GetConnectionState(object connection)
		{
			return ((DbConnection)connection).State;
		}

		/// <summary>
		/// DbConnection.Open throws if the connection is already open, so callers can check
		/// GetConnectionState first.
		/// </summary>
		internal static void OpenConnection(object connection)
		{
			((DbConnection)connection).Open();
		}

		internal static object ExecuteReaderCommand(object command)
		{
			return ((OleDbCommand)command).ExecuteReader();
		}

		internal static bool ReadRecord(object reader)
		{
			return ((DbDataReader)reader).Read();
		}

		internal static object GetReaderValue(object reader, object columnName)
		{
			return ((DbDataReader)reader)[(string)columnName];
		}

		internal static void CloseDataReader(object reader)
		{
			((DbDataReader)reader).Close();
		}

		internal static void DisposeComponent(object component)
		{
			((Component)component).Dispose();
		}

		internal static void SetRowValue(object row, object columnName, object value)
		{
			((DataRow)row)[(string)columnName] = value;
		}

		/// <summary>
		/// Clears a plain List&lt;DataRow&gt;, not a table's row collection, so the rows stay in
		/// their DataTable.
		/// </summary>
		internal static void ClearRows(object rows)
		{
			((List<DataRow>)rows).Clear();
		}

		internal static bool AreDatesDifferent(DateTime first, DateTime second)
		{
			return first != second;
		}

		/// <summary>
		/// Returns the number of rows written and uses the adapter's commands, including the
		/// UpdateCommand set through SetUpdateCommand.
		/// </summary>
		internal static int UpdateDataSet(object adapter, object dataSet, object tableName)
		{
			return ((DbDataAdapter)adapter).Update((DataSet)dataSet, (string)tableName);
		}

		internal static void AcceptDataSetChanges(object dataSet)
		{
			((DataSet)dataSet).AcceptChanges();
		}

		/// <summary>
		/// Restores the rows to their state at the last AcceptChanges, dropping rows added since
		/// then.
		/// </summary>
		internal static void RejectDataSetChanges(object dataSet)
		{
			((DataSet)dataSet).RejectChanges();
		}

		internal static void CloseConnection(object connection)
		{
			((DbConnection)connection).Close();
		}

		internal static object PadLeftText(object text, int totalWidth, char paddingChar)
		{
			return ((string)text).PadLeft(totalWidth, paddingChar);
		}

		/// <summary>
		/// The format's {n} placeholders index into the array, and a placeholder beyond its length
		/// throws FormatException.
		/// </summary>
		internal static void WriteFormattedLine(object writer, object format, object values)
		{
			((TextWriter)writer).WriteLine((string)format, (object[])values);
		}

		internal static void DeleteFile(object path)
		{
			// File.Delete does not throw when the file is missing, but it does throw when its
			// directory does not exist.
			File.Delete((string)path);
		}

		internal static void WriteEmptyLine(object writer)
		{
			((TextWriter)writer).WriteLine();
		}

		/// <summary>
		/// Check this before ToInt, because Convert.ToInt32 throws InvalidCastException on
		/// DBNull.Value. It returns 0 for a plain null.
		/// </summary>
		internal static bool IsReaderNull(object reader, int ordinal)
		{
			return ((DbDataReader)reader).IsDBNull(ordinal);
		}

		internal static int ToInt(object value)
		{
			return Convert.ToInt32(value);
		}

		internal static object ExecuteSelect(object session, object query)
		{
			return ((AccesBD)session).doREQ_SEL((string)query);
		}

		internal static object ConcatObjectArray(object values)
		{
			return string.Concat((object[])values);
		}

		internal static void WriteFormattedValues(object writer, object format, object first, object second, object third)
		{
			((TextWriter)writer).WriteLine((string)format, first, second, third);
		}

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

		internal static object GetListItem(object list, int index)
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

		/// <summary>
		/// The == operator compares by ordinal value, so two nulls are equal and a null never
		/// equals a non-null string.
		/// </summary>
		internal static bool AreStringsEqual(object first, object second)
		{
			return (string)first == (string)second;
		}

		/// <summary>
		/// CompareTo uses the current culture, returning a negative, zero or positive result. A
		/// null first argument throws NullReferenceException.
		/// </summary>
		internal static int CompareStrings(object first, object second)
		{
			return ((string)first).CompareTo((string)second);
		}

		/// <summary>
		/// The numbered values run from 1 to 8, then from 20 to 24. Casting a member to int yields
		/// exactly the number written here.
		/// </summary>
		public enum ImportCode : int
		{
			Code1 = 1,
			Code2 = 2,
			Code3 = 3,
			Code4 = 4,
			Code5 = 5,
			Code6 = 6,
			Code7 = 7,
			Code8 = 8,
			Code20 = 20,
			Code21 = 21,
			Code22 = 22,
			Code23 = 23,
			Code24 = 24,
		}

		/// <summary>
		/// The five members carry the numbers 41 to 45, and those numbers are their int values.
		/// </summary>
		public enum ErrorCode : int
		{
			Error41 = 41,
			Error42 = 42,
			Error43 = 43,
			Error44 = 44,
			Error45 = 45,
		}
	}
}
