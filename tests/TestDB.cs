/*
 * Gives each test a start-up run in its own temporary folder and a Scenario over the file
 * DBOps.DBFile names after that run. It then writes rows straight into that database using
 * positional parameters. NewScenario calls Init before asking DBOps for the file. AddWeapon and
 * AddWarhead insert rows, and NewWeapon hands the scenario to Weapon.NewWeapon.
 */
using System;
using System.IO;
using BELREREX;
using JalriVo;
using Xunit;

// Start-up sets the static GameGeneral.sAppDir, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    internal static class TestDB
    {
        /// <summary>
        /// Runs start-up on a fresh folder and returns that folder.
        /// </summary>
        public static string Init()
        {
            // A GUID in "N" format is 32 hex digits with no dashes, so each call gets a folder of
            // its own.
            string folder = Path.Combine(Path.GetTempPath(), "program-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            BELREREXServer.Init(folder);
            return folder;
        }

        /// <summary>
        /// A scenario over the database that start-up made in a fresh folder.
        /// </summary>
        public static Scenario NewScenario()
        {
            Init();
            return new Scenario(DBOps.DBFile());
        }

        public static void Execute(Scenario scenario, string sql, params object[] values)
        {
            using (var command = scenario.DBConnection().CreateCommand())
            {
                command.CommandText = sql;
                // Value i binds to @pi, so the SQL must name its placeholders @p0, @p1 and so on,
                // in the same order the values are passed.
                for (int i = 0; i < values.Length; i++)
                {
                    command.Parameters.AddWithValue("@p" + i, values[i]);
                }
                command.ExecuteNonQuery();
            }
        }

        public static void AddWeapon(Scenario scenario, int id, Weapon.EWeaponType type, float length = 1f)
        {
            Execute(scenario, "INSERT INTO Weapon (ID, Name, Type, Length) VALUES (@p0, @p1, @p2, @p3)", id, "Weapon " + id, (int)type, length);
        }

        public static void AddWarhead(Scenario scenario, int weaponID, int warheadID, Warhead.EWarheadType type, int payloadWeaponID = 0)
        {
            Execute(scenario, "INSERT INTO Warhead (ID, Name, Type, PayloadWeaponID) VALUES (@p0, @p1, @p2, @p3)", warheadID, "Warhead " + warheadID, (int)type, payloadWeaponID);
            // The warhead row goes in first, and the second row links it to weaponID through
            // WeaponWarheads.
            Execute(scenario, "INSERT INTO WeaponWarheads (WeaponID, WarheadID) VALUES (@p0, @p1)", weaponID, warheadID);
        }

        public static Weapon NewWeapon(Scenario scenario, int id)
        {
            // The ref reaches only this method's parameter. Nothing Weapon.NewWeapon assigns to it
            // comes back to the caller's variable.
            return Weapon.NewWeapon(ref scenario, id);
        }
    }
}
