// Stand-in for System.Data.OleDb.OleDbParameter, OleDbParameterCollection and OleDbType with the Jet provider
// (see OleDbConnection.cs): the values are handed to SQLite by position, as Jet binds them.
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace System.Data.OleDb
{
#if OLEDB_PUBLIC
    public
#else
    internal
#endif
    enum OleDbType
    {
        Empty = 0, SmallInt = 2, Integer = 3, Single = 4, Double = 5, Currency = 6, Date = 7, BSTR = 8,
        Boolean = 11, Variant = 12, Decimal = 14, TinyInt = 16, UnsignedTinyInt = 17, BigInt = 20,
        Guid = 72, Binary = 128, Char = 129, WChar = 130, Numeric = 131, DBDate = 133, DBTimeStamp = 135,
        VarChar = 200, LongVarChar = 201, VarWChar = 202, LongVarWChar = 203, VarBinary = 204, LongVarBinary = 205
    }

#if OLEDB_PUBLIC
    public
#else
    internal
#endif
    sealed class OleDbParameter : DbParameter, ICloneable
    {
        private string _name = string.Empty;
        private string _sourceColumn = string.Empty;

        public OleDbParameter() { Direction = ParameterDirection.Input; SourceVersion = DataRowVersion.Current; }
        public OleDbParameter(string name, object value) : this() { ParameterName = name; Value = value; }
        public OleDbParameter(string name, OleDbType type, int size, string sourceColumn) : this()
        {
            ParameterName = name; OleDbType = type; Size = size; SourceColumn = sourceColumn;
        }

        public OleDbType OleDbType { get; set; }
        public override DbType DbType { get; set; }
        public override ParameterDirection Direction { get; set; }
        public override bool IsNullable { get; set; }
        public override string ParameterName { get { return _name; } set { _name = value ?? string.Empty; } }
        public override int Size { get; set; }
        public override string SourceColumn { get { return _sourceColumn; } set { _sourceColumn = value ?? string.Empty; } }
        public override bool SourceColumnNullMapping { get; set; }
        public override DataRowVersion SourceVersion { get; set; }
        public override object Value { get; set; }
        public override void ResetDbType() { DbType = DbType.String; }

        public object Clone()
        {
            var p = new OleDbParameter(ParameterName, OleDbType, Size, SourceColumn);
            p.Value = Value; p.Direction = Direction; p.SourceVersion = SourceVersion; p.IsNullable = IsNullable;
            return p;
        }
    }

#if OLEDB_PUBLIC
    public
#else
    internal
#endif
    sealed class OleDbParameterCollection : DbParameterCollection
    {
        private readonly List<OleDbParameter> _liste = new List<OleDbParameter>();

        public OleDbParameter Add(OleDbParameter value) { _liste.Add(value); return value; }
        public OleDbParameter Add(string name, OleDbType type) { return Add(new OleDbParameter(name, type, 0, null)); }
        public OleDbParameter Add(string name, OleDbType type, int size) { return Add(new OleDbParameter(name, type, size, null)); }
        public OleDbParameter Add(string name, OleDbType type, int size, string sourceColumn) { return Add(new OleDbParameter(name, type, size, sourceColumn)); }
        public OleDbParameter AddWithValue(string name, object value) { return Add(new OleDbParameter(name, value)); }

        public new OleDbParameter this[int index] { get { return _liste[index]; } set { _liste[index] = value; } }
        public new OleDbParameter this[string name] { get { return _liste[IndexOf(name)]; } set { _liste[IndexOf(name)] = value; } }

        public override int Add(object value) { _liste.Add((OleDbParameter)value); return _liste.Count - 1; }
        public override void AddRange(Array values) { foreach (object v in values) Add(v); }
        public override void Clear() { _liste.Clear(); }
        public override bool Contains(object value) { return _liste.Contains(value as OleDbParameter); }
        public override bool Contains(string value) { return IndexOf(value) >= 0; }
        public override void CopyTo(Array array, int index) { ((ICollection)_liste).CopyTo(array, index); }
        public override int Count { get { return _liste.Count; } }
        public override IEnumerator GetEnumerator() { return _liste.GetEnumerator(); }
        protected override DbParameter GetParameter(int index) { return _liste[index]; }
        protected override DbParameter GetParameter(string parameterName) { return _liste[IndexOf(parameterName)]; }
        public override int IndexOf(object value) { return _liste.IndexOf(value as OleDbParameter); }
        public override int IndexOf(string parameterName)
        {
            return _liste.FindIndex(p => string.Equals(p.ParameterName, parameterName, StringComparison.OrdinalIgnoreCase));
        }
        public override void Insert(int index, object value) { _liste.Insert(index, (OleDbParameter)value); }
        public override bool IsFixedSize { get { return false; } }
        public override bool IsReadOnly { get { return false; } }
        public override bool IsSynchronized { get { return false; } }
        public override void Remove(object value) { _liste.Remove((OleDbParameter)value); }
        public override void RemoveAt(int index) { _liste.RemoveAt(index); }
        public override void RemoveAt(string parameterName) { _liste.RemoveAt(IndexOf(parameterName)); }
        protected override void SetParameter(int index, DbParameter value) { _liste[index] = (OleDbParameter)value; }
        protected override void SetParameter(string parameterName, DbParameter value) { _liste[IndexOf(parameterName)] = (OleDbParameter)value; }
        public override object SyncRoot { get { return ((ICollection)_liste).SyncRoot; } }
    }
}
