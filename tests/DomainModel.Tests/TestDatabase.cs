using System;
using System.Data.Linq;
using System.IO;

namespace DomainModel.Tests
{
    /// <summary>
    /// A new database file made from Schema.sql, as the example makes it.
    /// </summary>
    public static class TestDatabase
    {
        public static string Create()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".sdf");
            string connectionString = "Data Source=" + file;
            string schema = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Schema.sql");
            new DataContext(connectionString).ExecuteCommand(File.ReadAllText(schema));
            return connectionString;
        }
    }
}
