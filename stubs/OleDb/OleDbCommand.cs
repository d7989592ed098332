// Stand-in for System.Data.OleDb.OleDbCommand with the Jet provider (see OleDbConnection.cs): the statement is
// translated by JetSql and run by SQLite on the connection's file, its parameters bound by position as Jet does.
using System.Data;
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
#if OLEDB_PUBLIC
    public
#else
    internal
#endif
    sealed class OleDbCommand : DbCommand, ICloneable
    {
        private string _commandText = string.Empty;
        private OleDbConnection _connection;
        private readonly OleDbParameterCollection _parameters = new OleDbParameterCollection();

        public OleDbCommand() { UpdatedRowSource = UpdateRowSource.Both; }
        public OleDbCommand(string cmdText) : this() { CommandText = cmdText; }
        public OleDbCommand(string cmdText, OleDbConnection connection) : this(cmdText) { _connection = connection; }

        public override string CommandText
        {
            get { return _commandText; }
            set { _commandText = value ?? string.Empty; }
        }

        public override int CommandTimeout { get; set; }
        public override CommandType CommandType { get; set; }
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }

        public new OleDbConnection Connection
        {
            get { return _connection; }
            set { _connection = value; }
        }

        protected override DbConnection DbConnection
        {
            get { return _connection; }
            set { _connection = (OleDbConnection)value; }
        }

        public new OleDbParameterCollection Parameters { get { return _parameters; } }
        protected override DbParameterCollection DbParameterCollection { get { return _parameters; } }

        protected override DbTransaction DbTransaction { get; set; }

        public override void Cancel() { }
        public override void Prepare() { }

        public new OleDbParameter CreateParameter() { return new OleDbParameter(); }
        protected override DbParameter CreateDbParameter() { return CreateParameter(); }

        private SqliteCommand Preparer()
        {
            if (_connection == null)
                throw new InvalidOperationException("ExecuteReader: Connection property has not been initialized.");
            if (_connection.State != ConnectionState.Open)
                throw new InvalidOperationException("ExecuteReader requires an open and available Connection. The connection's current state is closed.");
            var cmd = new SqliteCommand(JetSql.VersSqlite(_commandText), _connection.Sqlite);
            foreach (OleDbParameter p in _parameters)
            {
                var sp = new SqliteParameter();
                sp.Value = p.Value ?? DBNull.Value;
                cmd.Parameters.Add(sp);
            }
            return cmd;
        }

        public override int ExecuteNonQuery()
        {
            using (var cmd = Preparer())
            {
                try { return cmd.ExecuteNonQuery(); }
                catch (SqliteException e) { throw new OleDbException(e.Message, e); }
            }
        }

        public override object ExecuteScalar()
        {
            using (var cmd = Preparer())
            {
                try { return cmd.ExecuteScalar(); }
                catch (SqliteException e) { throw new OleDbException(e.Message, e); }
            }
        }

        public new OleDbDataReader ExecuteReader() { return ExecuteReader(CommandBehavior.Default); }

        public new OleDbDataReader ExecuteReader(CommandBehavior behavior)
        {
            var cmd = Preparer();
            try { return new OleDbDataReader(cmd.ExecuteReader(behavior), cmd); }
            catch (SqliteException e) { cmd.Dispose(); throw new OleDbException(e.Message, e); }
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) { return ExecuteReader(behavior); }

        public object Clone()
        {
            var c = new OleDbCommand(_commandText, _connection);
            foreach (OleDbParameter p in _parameters) c.Parameters.Add((OleDbParameter)p.Clone());
            return c;
        }
    }
}
