/*
 * Checks start-up and logging: Init on a folder creates the subfolders and the database there and
 * keeps existing rows on a second start, and OutException writes an exception's message and Data
 * keys to Logs/Exceptions.log.
 */
using System;
using System.IO;
using BELREREX;
using JalriVo;
using Microsoft.Data.Sqlite;
using Xunit;

namespace Tests
{
    public class StartupTests
    {
        [Fact]
        public void Init_MakesItsFoldersAndTheDatabaseInTheGivenFolder()
        {
            string folder = TestDB.Init();
            Assert.True(Directory.Exists(Path.Combine(folder, "AttachmentRepo")));
            Assert.True(Directory.Exists(Path.Combine(folder, "Logs")));
            Assert.Equal(Path.Combine(folder, "DB", "DB.db3"), DBOps.DBFile());

            Scenario scenario = new Scenario(DBOps.DBFile());
            TestDB.AddWeapon(scenario, 1, Weapon.EWeaponType.Gun);
            using (SqliteCommand command = scenario.DBConnection().CreateCommand())
            {
                command.CommandText = "SELECT COUNT(*) FROM sqlite_master WHERE type = 'table'";
                // SQLite returns COUNT(*) as a 64-bit integer, hence 11L.
                Assert.Equal(11L, command.ExecuteScalar());
            }

            // Starting again on the same folder keeps the rows there.
            BELREREXServer.Init(folder);
            // The name read back is the one TestDB.AddWeapon gave the row before the second Init.
            Assert.Equal("Weapon 1", TestDB.NewWeapon(new Scenario(DBOps.DBFile()), 1).Name);
        }

        [Fact]
        public void OutException_WritesTheExceptionAndItsMarksToTheLog()
        {
            string folder = TestDB.Init();
            Exception exception = new InvalidOperationException("Broken part");
            exception.Data.Add("Error at 123456", "");
            GameGeneral.OutException(ref exception);
            string log = File.ReadAllText(Path.Combine(folder, "Logs", "Exceptions.log"));
            Assert.Contains("Broken part", log);
            Assert.Contains("Error at 123456", log);

            // An exception that the library catches itself reaches the log too.
            Assert.Null(TestDB.NewWeapon(new Scenario(DBOps.DBFile()), 42));
            // Loading a missing weapon returns null and leaves its own mark in the same log.
            Assert.Contains("Error at 100902", File.ReadAllText(Path.Combine(folder, "Logs", "Exceptions.log")));

            Directory.Delete(Path.Combine(folder, "Logs"), true);
            GameGeneral.OutException(ref exception);
            // Once the Logs folder is gone, OutException returns without creating it again.
            Assert.False(Directory.Exists(Path.Combine(folder, "Logs")));
        }
    }
}
