// Stand-in for the SQL Server Compact ADO.NET provider, handing on to SQLite through Mono.Data.Sqlite.
using System.Data.Common;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    /// <summary>
    /// Runs the SQL on SQLite, rewriting only what SQLite does not take: TOP (n), @@IDENTITY, and in
    /// CREATE TABLE the identity key and rowversion columns.
    /// </summary>
    public sealed class SqlCeCommand : DbCommand
    {
        private readonly SqliteCommand _command;
        private readonly SqlCeConnection _connection;
        private SqlCeTransaction _transaction;

        internal SqlCeCommand(SqlCeConnection connection, SqliteCommand command)
        {
            _connection = connection;
            _command = command;
        }

        public override string CommandText
        {
            get { return _command.CommandText; }
            // Unlike SQL Server Compact, which runs the text as given, this stub rewrites it for
            // SQLite on set, so the getter returns the rewritten text.
            set { _command.CommandText = ToSqlite(value); }
        }

        public override int CommandTimeout
        {
            get { return _command.CommandTimeout; }
            set { _command.CommandTimeout = value; }
        }

        public override CommandType CommandType
        {
            get { return _command.CommandType; }
            set { _command.CommandType = value; }
        }

        public override bool DesignTimeVisible { get; set; }

        public override UpdateRowSource UpdatedRowSource
        {
            get { return _command.UpdatedRowSource; }
            set { _command.UpdatedRowSource = value; }
        }

        protected override DbConnection DbConnection
        {
            get { return _connection; }
            // Throws here; the real SqlCeCommand lets the connection be replaced.
            set { throw new NotSupportedException(); }
        }

        protected override DbParameterCollection DbParameterCollection
        {
            get { return _command.Parameters; }
        }

        protected override DbTransaction DbTransaction
        {
            get { return _transaction; }
            set
            {
                _transaction = (SqlCeTransaction)value;
                _command.Transaction = _transaction == null ? null : _transaction.Inner;
            }
        }

        public override void Cancel()
        {
            _command.Cancel();
        }

        public override void Prepare()
        {
            _command.Prepare();
        }

        protected override DbParameter CreateDbParameter()
        {
            return _command.CreateParameter();
        }

        public override int ExecuteNonQuery()
        {
            return _command.ExecuteNonQuery();
        }

        public override object ExecuteScalar()
        {
            return _command.ExecuteScalar();
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            return new SqlCeDataReader(_command.ExecuteReader(behavior));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                _command.Dispose();
            base.Dispose(disposing);
        }

        private static string ToSqlite(string sql)
        {
            sql = Regex.Replace(sql, @"^(\s*SELECT\s+)TOP\s*\((\d+)\)(.*)$", "$1$3 LIMIT $2", RegexOptions.Singleline);
            sql = sql.Replace("CONVERT(Int,@@IDENTITY)", "last_insert_rowid()")
                     .Replace("@@IDENTITY", "last_insert_rowid()");
            return Regex.Replace(sql, @"CREATE\s+TABLE\s+\[(\w+)\][^;]*", CreateTable, RegexOptions.IgnoreCase);
        }

        /// <summary>
        /// An IDENTITY key becomes SQLite's rowid key; a rowversion column becomes a blob set on insert
        /// and changed by a trigger on every update of the row.
        /// </summary>
        private static string CreateTable(Match match)
        {
            string table = match.Groups[1].Value;
            string sql = Regex.Replace(match.Value, @"\bint\s+IDENTITY\s*\(1,\s*1\)(\s+NOT NULL)?(\s+PRIMARY KEY)?",
                                       "INTEGER PRIMARY KEY AUTOINCREMENT", RegexOptions.IgnoreCase);
            Match version = Regex.Match(sql, @"\[(\w+)\]\s+rowversion\b", RegexOptions.IgnoreCase);
            if (!version.Success)
                return sql;
            string column = version.Groups[1].Value;
            // A rowversion column becomes a random 8-byte blob that a trigger renews on update,
            // unlike SQL Server Compact's ever-increasing rowversion value.
            return sql.Replace(version.Value, "[" + column + "] blob NOT NULL DEFAULT (randomblob(8))")
                + ";\nCREATE TRIGGER [" + table + "_" + column + "] AFTER UPDATE ON [" + table + "] BEGIN "
                + "UPDATE [" + table + "] SET [" + column + "] = randomblob(8) WHERE rowid = new.rowid; END";
        }
    }
}
