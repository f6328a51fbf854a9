using System;
using System.IO;
using BELDARIO.Exam.SQLServerDAL;
using SqlServerStandIn;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BELDARIO.Exam.Tests
{
    /// <summary>
    /// Starts the SQL Server stand-in in-process with database/schema.sql and points the library
    /// at it before any DAL is created.
    /// </summary>
    public class DatabaseFixture : IDisposable
    {
        private readonly TdsServer server;

        public DatabaseFixture()
        {
            server = new TdsServer(0, Path.Combine(AppContext.BaseDirectory, "schema.sql"));
            server.Start();
            ConnectionClass.ConnectionString = "Data Source=127.0.0.1," + server.Port + ";Initial Catalog=beldarioExam;User Id=sa;Password=x";
        }

        public void Dispose()
        {
            server.Stop();
        }
    }

    [CollectionDefinition("Database")]
    public class DatabaseCollection : ICollectionFixture<DatabaseFixture>
    {
    }
}
