/*
 * Builds a throwaway company for one test: its report and document-center folders, a database made
 * from the schema and sample SQL, and small document files that the service tests read back.
 * TALSATIA_DATABASE is pointed at the new database before any SQL runs, and the company's
 * directory properties are rewritten to the temp folder. Execute opens a fresh connection per call
 * and binds its values as @p0, @p1 and so on, in order. Dispose deletes the whole folder, database
 * included.
 */
using System;
using System.IO;
using Mono.Data.Sqlite;

namespace Talsatia.Tests
{
    /// <summary>
    /// A company of the CRM server's stand-in for one test: a database made from the shipped schema and sample,
    /// its folder with the report documents, named to the stand-in by TALSATIA_DATABASE.
    /// </summary>
    public sealed class Company : IDisposable
    {
        public const string Credentials = "demo|admin|secret";

        public readonly string Folder = Path.Combine(Path.GetTempPath(), "company-" + Guid.NewGuid().ToString("N"));

        public Company()
        {
            Directory.CreateDirectory(Path.Combine(Folder, "reports"));
            Directory.CreateDirectory(Path.Combine(Folder, "files", "UpDMS", "DocumentCenter"));
            string here = AppDomain.CurrentDomain.BaseDirectory;
            // The variable is process-wide, so the last Company constructed decides which database
            // the service opens.
            Environment.SetEnvironmentVariable("TALSATIA_DATABASE", Path.Combine(Folder, "company.db"));
            Execute(File.ReadAllText(Path.Combine(here, "schema.sql")) + File.ReadAllText(Path.Combine(here, "sample.sql")));
            // @p0 fills both the root and the upload directory with the company folder.
            Execute("UPDATE krcompprops SET strrootdir=@p0, struploaddir=@p0, strapprootdir=@p1, strtemplrootdir=@p2",
                Folder, Path.Combine(Folder, "apps"), Path.Combine(Folder, "templates"));
            File.WriteAllText(Path.Combine(Folder, "reports", "Report.doc"), "Report");
            File.WriteAllText(Path.Combine(Folder, "reports", "Project_Report.doc"), "Project report");
            File.WriteAllText(Path.Combine(Folder, "files", "UpDMS", "DocumentCenter", "1_1_Letter.doc"), "Letter");
        }

        public void Execute(string sql, params object[] values)
        {
            using (SqliteConnection connection = new SqliteConnection("Data Source=" + Path.Combine(Folder, "company.db")))
            {
                connection.Open();
                SqliteCommand command = connection.CreateCommand();
                command.CommandText = sql;
                for (int i = 0; i < values.Length; i++)
                {
                    command.Parameters.AddWithValue("@p" + i, values[i]);
                }
                command.ExecuteNonQuery();
            }
        }

        public void Dispose()
        {
            Directory.Delete(Folder, true);
        }
    }
}
