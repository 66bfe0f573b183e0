/*
 * Builds a throwaway database, fills it with two guided weapons and their parts, then loads each
 * weapon back through a Scenario and prints how the library describes it. Execute writes the rows
 * over a short-lived connection, which is closed before the Scenario opens its own. Fixed ids tie
 * the rows together: sensors 1 and 2 are seekers, and sensor 3 is used only as the illuminator of
 * weapon 102. A last lookup of id 999, which no row has, shows what comes back for a missing
 * weapon.
 */
using System;
using System.IO;
using Microsoft.Data.Sqlite;
using BELREREX;
using JalriVo;

namespace WeaponsExample
{
    /// <summary>
    /// Starts the library on a fresh folder, puts two weapons of its own into the database there,
    /// builds them through a Scenario and prints what the library makes of them.
    /// </summary>
    public static class WeaponsExample
    {
        private static void Execute(SqliteConnection connection, string sql, params object[] values)
        {
            using (SqliteCommand command = connection.CreateCommand())
            {
                command.CommandText = sql;
                for (int i = 0; i < values.Length; i++)
                {
                    command.Parameters.AddWithValue("@p" + i, values[i]);
                }
                command.ExecuteNonQuery();
            }
        }

        public static void Main()
        {
            // The "N" format gives 32 hex digits with no hyphens, so each run gets a new folder
            // name.
            string folder = Path.Combine(Path.GetTempPath(), "weapons-example-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            BELREREXServer.Init(folder);
            Console.WriteLine("Database: " + DBOps.DBFile());

            // This connection is disposed at the end of the block, before the Scenario below opens
            // its own one on the same file.
            using (SqliteConnection connection = new SqliteConnection("Data Source=" + DBOps.DBFile()))
            {
                connection.Open();
                // The enum is stored as its number: Radar is 0 and SemiActive is 3.
                Execute(connection, "INSERT INTO Sensor (ID, Name, Type) VALUES (@p0, @p1, @p2)", 1, "Active radar seeker", (int)ComponentSensor.Sensor_Type.Radar);
                Execute(connection, "INSERT INTO Sensor (ID, Name, Type) VALUES (@p0, @p1, @p2)", 2, "Semi-active seeker", (int)ComponentSensor.Sensor_Type.SemiActive);
                Execute(connection, "INSERT INTO Sensor (ID, Name, Type) VALUES (@p0, @p1, @p2)", 3, "Fire-control radar", (int)ComponentSensor.Sensor_Type.Radar);
                // HE_BlastFrag is member 18 of EWarheadType, so 18 is stored in Type.
                Execute(connection, "INSERT INTO Warhead (ID, Name, Type) VALUES (@p0, @p1, @p2)", 1, "Blast-fragmentation", (int)Warhead.EWarheadType.HE_BlastFrag);
                Execute(connection, "INSERT INTO CommDevice (ID, Name) VALUES (@p0, @p1)", 1, "Weapon data link");

                // An active radar missile with a data link and a warhead.
                Execute(connection, "INSERT INTO Weapon (ID, Name, Type, Length, AirRangeMax) VALUES (@p0, @p1, @p2, @p3, @p4)", 101, "Example active missile", (int)Weapon.EWeaponType.GuidedWeapon, 3.7, 40.0);
                Execute(connection, "INSERT INTO WeaponWarheads (WeaponID, WarheadID) VALUES (@p0, @p1)", 101, 1);
                Execute(connection, "INSERT INTO WeaponSensors (WeaponID, SensorID) VALUES (@p0, @p1)", 101, 1);
                Execute(connection, "INSERT INTO WeaponCommDevices (WeaponID, CommDeviceID) VALUES (@p0, @p1)", 101, 1);
                // The 1s in Aircraft and Missile become true when QueryWeaponTargetsCodeID passes
                // them through Convert.ToBoolean.
                Execute(connection, "INSERT INTO WeaponTargets (WeaponID, Aircraft, Missile) VALUES (@p0, @p1, @p2)", 101, 1, 1);

                // A semi-active missile guided by the launcher's fire-control radar.
                Execute(connection, "INSERT INTO Weapon (ID, Name, Type, Length, AirRangeMax, IlluminateAtLaunch) VALUES (@p0, @p1, @p2, @p3, @p4, @p5)", 102, "Example semi-active missile", (int)Weapon.EWeaponType.GuidedWeapon, 4.2, 25.0, 1);
                Execute(connection, "INSERT INTO WeaponSensors (WeaponID, SensorID) VALUES (@p0, @p1)", 102, 2);
                // Sensor 3 goes only into the illuminator link, so QueryWeapon records its id for
                // weapon 102 but builds no sensor object from it.
                Execute(connection, "INSERT INTO WeaponIlluminators (WeaponID, SensorID) VALUES (@p0, @p1)", 102, 3);
                Execute(connection, "INSERT INTO WeaponTargets (WeaponID, Aircraft, Helicopter) VALUES (@p0, @p1, @p2)", 102, 1, 1);
            }

            // Scenario opens its connection in ReadWrite mode, which does not create a file, so it
            // needs the database that start-up made.
            Scenario scenario = new Scenario(DBOps.DBFile());
            foreach (int id in new int[] { 101, 102 })
            {
                Weapon weapon = Weapon.NewWeapon(ref scenario, id);
                Console.WriteLine();
                Console.WriteLine(weapon.DBID + " " + weapon.Name + " (id " + weapon.sID + ")");
                Console.WriteLine("  type: " + weapon.WeaponTypeStr());
                Console.WriteLine("  guidance: " + weapon.GuidanceStr());
                Console.WriteLine("  targets: " + string.Join(", ", weapon.TargetTypesStr()));
                // Both arguments are constants, so each weapon gets the same printed value,
                // rounded to two decimals.
                Console.WriteLine("  Mach at 900 knots and 10000 m: " + AngleCalc.ComputeMach(10000.0, 900.0).ToString("0.00"));
            }

            Console.WriteLine();
            Weapon missing = Weapon.NewWeapon(ref scenario, 999);
            // A null result is printed as a message and is not dereferenced.
            Console.WriteLine(missing == null ? "999: no weapon came back" : "999: " + missing.Name);
        }
    }
}
