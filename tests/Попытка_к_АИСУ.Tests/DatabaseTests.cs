/*
 * Checks that loading Form1 against a local process that speaks SQL Server's protocol creates the
 * ProffesionalsX database with its two tables, and that a second load succeeds in the same way.
 * StartStandIn launches the SqlServer.dll build on a fresh temporary data folder. Columns reads
 * the schema that ends up in that folder's SQLite file through Mono.Data.Sqlite, which is loaded
 * by reflection. The test checks column names and types after each of two LoadForm runs.
 */
using System;
using System.Data.Common;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

namespace Попытка_к_АИСУ.Tests {
    public class DatabaseTests {
        // Порт из App.config тестов.
        const int Port = 14333;

        static Process StartStandIn(string dataFolder, int port) {
            string testFolder = AppDomain.CurrentDomain.BaseDirectory;
            // The folder above the test output folder is taken as the build configuration name,
            // for example Debug in bin/Debug/<framework>, so the server is taken from the matching
            // configuration's build output.
            string configuration = new DirectoryInfo(testFolder).Parent.Name;
            // Five levels up from tests/<project>/bin/<configuration>/<framework> is the
            // repository root.
            string standIn = Path.GetFullPath(Path.Combine(testFolder, "../../../../../stubs/SqlServer/bin", configuration, "net10.0/SqlServer.dll"));
            var process = Process.Start(new ProcessStartInfo("dotnet", $"\"{standIn}\" \"{dataFolder}\" {port}") { UseShellExecute = false, RedirectStandardOutput = true });
            // The server prints one line only after its listener has started, so reading it keeps
            // the form from connecting before the port is open.
            process.StandardOutput.ReadLine();
            return process;
        }

        static string[] Columns(string databaseFile, string table) {
            // The SQLite provider is resolved by assembly name at run time. If it cannot be found,
            // Type.GetType returns null and CreateInstance throws.
            var connection = (DbConnection)Activator.CreateInstance(Type.GetType("Mono.Data.Sqlite.SqliteConnection, Mono.Data.Sqlite, Version=4.0.0.0, Culture=neutral, PublicKeyToken=0738eb9f132ed756"), "Data Source=" + databaseFile);
            using (connection) {
                connection.Open();
                DbCommand command = connection.CreateCommand();
                command.CommandText = $"PRAGMA table_info([{table}])";
                using (DbDataReader reader = command.ExecuteReader()) {
                    return Enumerable.Range(0, 100).TakeWhile(_ => reader.Read()).Select(_ => reader.GetString(1) + " " + reader.GetString(2)).ToArray();
                }
            }
        }

        [Fact]
        public void StartCreatesDatabaseOnStandInAndCreatesItAgain() {
            // A new GUID folder means no database file exists before the first run.
            string dataFolder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Process standIn = StartStandIn(dataFolder, Port);
            SqlConnection.ClearAllPools(); // пул помнит ошибку соединения из другого теста
            try {
                // On the second run, ProffesionalsX.db is already there from the first run, and
                // the form must still report success.
                for (int run = 0; run < 2; run++) {
                    using (FormTests.LoadForm(out string message)) {
                        Assert.Equal("DataBase is Created Successfully", message);
                    }
                    // The server keeps each database as <name>.db in the data folder.
                    string database = Path.Combine(dataFolder, "ProffesionalsX.db");
                    // The types appear as the form wrote them, because the server passes the
                    // column list to SQLite unchanged.
                    Assert.Equal(new[] { "Id_light INT", "Car_count_full_run INT", "Car_average_in_minute decimal(7,2)", "Count_color_switches INT" }, Columns(database, "Cars_stats"));
                    Assert.Equal(new[] { "Car_id INT", "Car_spawn_ticks INT", "Car_exit_ticks INT" }, Columns(database, "Traffic_light"));
                }
            }
            finally {
                // The server is stopped before the data folder is deleted.
                standIn.Kill();
                Directory.Delete(dataFolder, true);
            }
        }
    }
}
