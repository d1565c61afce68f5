using System;
using System.IO;
using System.Reflection;
using Fensanix.Foundation.Data.Sbo;
using Microsoft.Data.Sqlite;
using Xunit;

// The setup program runs in the working folder, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Fensanix.Sbo.Garratec.NorbeLix.Tests
{
    /// <summary>
    /// A company database in a new temporary folder, set up by the setup program's own entry point.
    /// </summary>
    public sealed class CompanyDatabase : IDisposable
    {
        /// <summary>
        /// Runs the setup, then loads example/sample.sql and the extra SQL where asked.
        /// </summary>
        public CompanyDatabase(bool loadSample = true, string extraSql = "")
        {
            Folder = Directory.CreateTempSubdirectory("norbelix").FullName;
            RunSetup();
            Connection = new SboConnection("CompanyDB=" + Path.Combine(Folder, "Test_20170215"));
            Connection.Open();
            if (loadSample)
                Execute(File.ReadAllText("sample.sql") + extraSql);
        }

        public string Folder { get; }
        public SboConnection Connection { get; }

        public void RunSetup()
        {
            string previous = Directory.GetCurrentDirectory();
            Directory.SetCurrentDirectory(Folder);
            try
            {
                Assembly.Load("AddUpdateData").EntryPoint.Invoke(null, new object[] { new string[0] });
            }
            finally
            {
                Directory.SetCurrentDirectory(previous);
            }
        }

        public void Execute(string sql)
        {
            Scalar(sql);
        }

        public string Scalar(string sql)
        {
            using (var conn = new SqliteConnection("Data Source=" + Path.Combine(Folder, "Test_20170215.db")))
            {
                conn.Open();
                using (var command = conn.CreateCommand())
                {
                    command.CommandText = sql;
                    return Convert.ToString(command.ExecuteScalar());
                }
            }
        }

        public void Dispose()
        {
            Connection.Dispose();
            SqliteConnection.ClearAllPools();
            Directory.Delete(Folder, true);
        }
    }
}
