/*
 * Command-line example that saves one link and lists all links. It first checks for exactly three
 * arguments. When the database file does not exist yet, it creates it from Schema.sql beside the
 * executable. It then saves the link through SqlLinksRepository and prints each stored link's id,
 * title and url, tab-separated.
 */
using System;
using System.Data.Linq;
using System.IO;
using DomainModel.Concrete;
using DomainModel.Entities;

namespace DomainModel.Example
{
    /// <summary>
    /// Saves one link through SqlLinksRepository and prints every link:
    /// DomainModel.Example.exe &lt;database.sdf&gt; &lt;title&gt; &lt;url&gt;
    /// </summary>
    public class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length != 3)
            {
                Console.Error.WriteLine("usage: DomainModel.Example.exe <database.sdf> <title> <url>");
                // Exit code 2 marks wrong usage; the 0 at the end marks success.
                return 2;
            }
            string connectionString = "Data Source=" + args[0];
            // The schema runs only when the file is missing, so an existing file is opened as it
            // is and its rows are kept.
            if (!File.Exists(args[0]))
            {
                string schema = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Schema.sql");
                new DataContext(connectionString).ExecuteCommand(File.ReadAllText(schema));
            }

            var repository = new SqlLinksRepository(connectionString);
            repository.Save(new Link { Title = args[1], Url = args[2] });
            foreach (var link in repository.Links)
            {
                Console.WriteLine("{0}\t{1}\t{2}", link.Id, link.Title, link.Url);
            }
            return 0;
        }
    }
}
