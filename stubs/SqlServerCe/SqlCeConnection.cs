// Stand-in for the SQL Server Compact ADO.NET provider, handing on to SQLite through Mono.Data.Sqlite.
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    /// <summary>
    /// Opens the .sdf file named by Data Source as a SQLite database.
    /// </summary>
    public sealed class SqlCeConnection : DbConnection
    {
        private readonly SqliteConnection _connection = new SqliteConnection();

        public override string ConnectionString
        {
            get { return _connection.ConnectionString; }
            set { _connection.ConnectionString = value; }
        }

        public override string Database { get { return _connection.Database; } }

        public override string DataSource { get { return _connection.DataSource; } }

        /// <summary>
        /// Reports SQLite's version, not a SQL Server Compact one.
        /// </summary>
        public override string ServerVersion { get { return _connection.ServerVersion; } }

        public override ConnectionState State { get { return _connection.State; } }

        public override void ChangeDatabase(string databaseName)
        {
            _connection.ChangeDatabase(databaseName);
        }

        public override void Open()
        {
            _connection.Open();
        }

        public override void Close()
        {
            _connection.Close();
        }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            return new SqlCeTransaction(this, _connection.BeginTransaction(isolationLevel));
        }

        protected override DbCommand CreateDbCommand()
        {
            return new SqlCeCommand(this, _connection.CreateCommand());
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                _connection.Dispose();
            base.Dispose(disposing);
        }
    }
}
