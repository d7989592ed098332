// Stand-in for System.Data.OleDb.OleDbConnection with the Jet provider (Microsoft.Jet.OLEDB.4.0), which Mono
// lacks: the "Data Source" of the connection string is a SQLite database file, opened through Mono.Data.Sqlite.
// Other keys (Provider, Jet password, ...) are not the stand-in's business. Compiled into each assembly that
// uses it (internal; public where the program's own public members hand these types out).
using System.Data;
using System.Data.Common;
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
#if OLEDB_PUBLIC
    public
#else
    internal
#endif
    sealed class OleDbConnection : DbConnection, ICloneable
    {
        private string _connectionString = string.Empty;
        private SqliteConnection _sqlite;

        public OleDbConnection() { }

        public OleDbConnection(string connectionString) { _connectionString = connectionString ?? string.Empty; }

        public override string ConnectionString
        {
            get { return _connectionString; }
            set { _connectionString = value ?? string.Empty; }
        }

        /// <summary>The SQLite connection behind this one, open while State is Open.</summary>
        internal SqliteConnection Sqlite { get { return _sqlite; } }

        public override string DataSource
        {
            get
            {
                var b = new DbConnectionStringBuilder();
                try { b.ConnectionString = _connectionString; }
                catch (ArgumentException) { return string.Empty; }
                object v;
                return b.TryGetValue("Data Source", out v) ? Convert.ToString(v).Trim() : string.Empty;
            }
        }

        public override string Database { get { return string.Empty; } }

        public override string ServerVersion { get { return "04.00.0000"; } }

        public override ConnectionState State
        {
            get { return _sqlite != null && _sqlite.State == ConnectionState.Open ? ConnectionState.Open : ConnectionState.Closed; }
        }

        public override void Open()
        {
            if (State == ConnectionState.Open)
                throw new InvalidOperationException("The connection is already open.");
            string fichier = DataSource.Replace('\\', '/');
            if (fichier.Length == 0)
                throw new OleDbException("No Data Source in the connection string.");
            // Jet opens an existing database only; it never creates one on Open.
            if (!File.Exists(fichier))
                throw new OleDbException("Could not find file '" + fichier + "'.");
            // Jet lets one connection write while another reads (a reader open in a loop that inserts
            // through a second connection); SQLite does so in WAL mode.
            _sqlite = new SqliteConnection("Data Source=" + fichier + ";Version=3;Journal Mode=WAL;Synchronous=Normal");
            try
            {
                _sqlite.Open();
                using (var cmd = new SqliteCommand("PRAGMA busy_timeout=5000;", _sqlite))
                    cmd.ExecuteNonQuery();
            }
            catch (SqliteException e) { _sqlite.Dispose(); _sqlite = null; throw new OleDbException(e.Message, e); }
        }

        public override void Close()
        {
            if (_sqlite != null)
            {
                _sqlite.Dispose();
                _sqlite = null;
            }
        }

        public override void ChangeDatabase(string databaseName) { throw new NotSupportedException(); }

        public new OleDbCommand CreateCommand() { return new OleDbCommand(null, this); }

        protected override DbCommand CreateDbCommand() { return CreateCommand(); }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            throw new NotSupportedException();
        }

        public object Clone() { return new OleDbConnection(_connectionString); }

        protected override void Dispose(bool disposing)
        {
            if (disposing) Close();
            base.Dispose(disposing);
        }
    }

    /// <summary>The error a statement or an open raises (stand-in for the Jet provider's).</summary>
#if OLEDB_PUBLIC
    public
#else
    internal
#endif
    sealed class OleDbException : DbException
    {
        internal OleDbException(string message) : base(message) { }
        internal OleDbException(string message, Exception inner) : base(message, inner) { }
    }
}
