// Stand-in for the SQL Server Compact ADO.NET provider, handing on to SQLite through Mono.Data.Sqlite.
using System.Data.Common;

namespace System.Data.SqlServerCe
{
    /// <summary>
    /// Registered under the invariant name System.Data.SqlServerCe.3.5; LINQ to SQL asks it for the
    /// connection of an .sdf connection string.
    /// </summary>
    public sealed class SqlCeProviderFactory : DbProviderFactory
    {
        public static readonly SqlCeProviderFactory Instance = new SqlCeProviderFactory();

        public override DbConnection CreateConnection()
        {
            return new SqlCeConnection();
        }
    }
}
