/*
 * Reads a weapon and its parts from SQLite into the library's objects, and answers smaller lookups
 * for sensors, signatures and loadout texts. Each query starts from CreateCommand, which binds the
 * single @ID parameter; QueryIDs uses it to collect the first column of each matching row.
 * QueryWeapon drives the main path. It fills scalar fields from the Weapon row, then walks the
 * link tables in rowid order for warheads, seekers, illuminator ids and comm devices, and finally
 * builds a WeaponTarget on the same connection. Each caller disposes its command and reader, and
 * the connection is left open.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Microsoft.Data.Sqlite;
using BELREREX;

namespace JalriVo.DAL
{
    /// <summary>
    /// The queries of the library's database (DB/Schema.sql). Every value goes in as a parameter.
    /// </summary>
    public static class DBFunctions
    {
        private static SqliteCommand CreateCommand(SqliteConnection connection, string sql, int id)
        {
            SqliteCommand command = connection.CreateCommand();
            command.CommandText = sql;
            command.Parameters.AddWithValue("@ID", id);
            return command;
        }

        /// <summary>
        /// The ids are copied into a list and the reader is closed before returning. This lets a
        /// caller run a further query for each id on the same connection, as QueryWeapon does with
        /// QuerySensor.
        /// </summary>
        private static List<int> QueryIDs(SqliteConnection connection, string sql, int id)
        {
            List<int> ids = new List<int>();
            using (SqliteCommand command = CreateCommand(connection, sql, id))
            using (SqliteDataReader reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    // The first column must hold a non-null integer.
                    ids.Add(reader.GetInt32(0));
                }
            }
            return ids;
        }

        /// <summary>
        /// A weapon with no row in WeaponTargets keeps every flag false.
        /// </summary>
        public static void QueryWeaponTargetsCodeID(ref WeaponTarget weaponTarget, int codeID, ref SqliteConnection connection)
        {
            // SELECT * with reads by column name means the column order of the table does not
            // matter here.
            using (SqliteCommand command = CreateCommand(connection, "SELECT * FROM WeaponTargets WHERE WeaponID = @ID", codeID))
            using (SqliteDataReader reader = command.ExecuteReader())
            {
                // Only the first matching row is read; any further rows for the same WeaponID are
                // ignored.
                if (!reader.Read())
                {
                    return;
                }
                // SQLite integers come back as Int64, and Convert.ToBoolean gives true for any
                // nonzero value: 1 gives true, 0 gives false.
                weaponTarget.bSurfaceVessel = Convert.ToBoolean(reader["SurfaceVessel"]);
                weaponTarget.bSubmarine = Convert.ToBoolean(reader["Submarine"]);
                weaponTarget.bAircraft = Convert.ToBoolean(reader["Aircraft"]);
                weaponTarget.bMissile = Convert.ToBoolean(reader["Missile"]);
                weaponTarget.bSatellite = Convert.ToBoolean(reader["Satellite"]);
                weaponTarget.bRadar = Convert.ToBoolean(reader["Radar"]);
                weaponTarget.bRunway = Convert.ToBoolean(reader["Runway"]);
                weaponTarget.bLandStructureSoft = Convert.ToBoolean(reader["LandStructureSoft"]);
                weaponTarget.bLandStructureHardened = Convert.ToBoolean(reader["LandStructureHardened"]);
                weaponTarget.bTorpedo = Convert.ToBoolean(reader["Torpedo"]);
                weaponTarget.bMine = Convert.ToBoolean(reader["Mine"]);
                weaponTarget.bHelicopter = Convert.ToBoolean(reader["Helicopter"]);
                weaponTarget.bMobileTargetSoft = Convert.ToBoolean(reader["MobileTargetSoft"]);
                weaponTarget.bMobileTargetHardened = Convert.ToBoolean(reader["MobileTargetHardened"]);
                weaponTarget.bUnderwaterStructure = Convert.ToBoolean(reader["UnderwaterStructure"]);
                weaponTarget.bFixedSite = Convert.ToBoolean(reader["FixedSite"]);
                weaponTarget.bAirBase = Convert.ToBoolean(reader["AirBase"]);
                weaponTarget.bCRAM = Convert.ToBoolean(reader["CRAM"]);
            }
        }

        /// <summary>
        /// Every weapon of the database, with the columns ID and Type.
        /// </summary>
        public static DataTable QueryWeapon(SqliteConnection connection)
        {
            // Load copies every row into memory, so the reader can be closed right after.
            DataTable dataTable = new DataTable();
            using (SqliteCommand command = connection.CreateCommand())
            {
                // The rows are sorted by ascending ID.
                command.CommandText = "SELECT ID, Type FROM Weapon ORDER BY ID";
                using (SqliteDataReader reader = command.ExecuteReader())
                {
                    dataTable.Load(reader);
                }
            }
            return dataTable;
        }

        /// <summary>
        /// Fills the weapon from its rows: its own, then its warheads, seekers, illuminating sensors,
        /// data links and targets. Every caller passes true as the last argument, and nothing here
        /// depends on it. An id that is not in the database throws.
        /// </summary>
        public static void QueryWeapon(SqliteConnection connection, Weapon weapon, int weaponDBID, Scenario scenario, bool flag)
        {
            using (SqliteCommand command = CreateCommand(connection, "SELECT * FROM Weapon WHERE ID = @ID", weaponDBID))
            using (SqliteDataReader reader = command.ExecuteReader())
            {
                if (!reader.Read())
                {
                    throw new MessageException("No weapon " + weaponDBID + " in the database");
                }
                // DBID comes from the argument, which equals the row's ID because the query
                // filtered on it.
                weapon.DBID = weaponDBID;
                weapon.Name = Convert.ToString(reader["Name"]);
                weapon.SetWeaponType((Weapon.EWeaponType)Convert.ToInt16(reader["Type"]));
                // REAL columns arrive as double and are narrowed to float, so the example's Length
                // of 3.7 is stored as the nearest float, about 3.7000000477.
                weapon.fLength = Convert.ToSingle(reader["Length"]);
                weapon.SetCruiseAltitude_ASL(Convert.ToSingle(reader["CruiseAltitude"]));
                weapon.fAirRangeMax = Convert.ToSingle(reader["AirRangeMax"]);
                weapon.fAirRangeMin = Convert.ToSingle(reader["AirRangeMin"]);
                weapon.fSurfaceRangeMax = Convert.ToSingle(reader["SurfaceRangeMax"]);
                weapon.fSurfaceRangeMin = Convert.ToSingle(reader["SurfaceRangeMin"]);
                weapon.fLandRangeMax = Convert.ToSingle(reader["LandRangeMax"]);
                weapon.fLandRangeMin = Convert.ToSingle(reader["LandRangeMin"]);
                weapon.fSubsurfaceRangeMax = Convert.ToSingle(reader["SubsurfaceRangeMax"]);
                weapon.fSubsurfaceRangeMin = Convert.ToSingle(reader["SubsurfaceRangeMin"]);
                // Each flag column is converted as in WeaponTargets: nonzero is true. Weapon 102
                // of the example stores 1 here, so bIlluminateAtLaunch is true.
                weapon.stWeaponCode.bIlluminateAtLaunch = Convert.ToBoolean(reader["IlluminateAtLaunch"]);
                weapon.stWeaponCode.bTerminalIllumination = Convert.ToBoolean(reader["TerminalIllumination"]);
                weapon.stWeaponCode.bBearingOnlyLaunch = Convert.ToBoolean(reader["BearingOnlyLaunch"]);
                weapon.stWeaponCode.bWeaponINSNavigation = Convert.ToBoolean(reader["INSNavigation"]);
                weapon.stWeaponCode.bWeaponINSGPSNavigation = Convert.ToBoolean(reader["INSGPSNavigation"]);
                weapon.stWeaponCode.bWeaponTERCOMNavigation = Convert.ToBoolean(reader["TERCOMNavigation"]);
                weapon.stWeaponCode.bAntiAirRearAspect = Convert.ToBoolean(reader["AntiAirRearAspect"]);
                weapon.stWeaponCode.bAntiAirSternChase = Convert.ToBoolean(reader["AntiAirSternChase"]);
                weapon.stWeaponCode.bAntiAirAllAspect = Convert.ToBoolean(reader["AntiAirAllAspect"]);
                weapon.stWeaponCode.bAntiAirDogfight = Convert.ToBoolean(reader["AntiAirDogfight"]);
                weapon.stWeaponCode.bTorpedoPatternRunning = Convert.ToBoolean(reader["TorpedoPatternRunning"]);
                weapon.stWeaponCode.bTorpedoStraightRunningTimeDetonation = Convert.ToBoolean(reader["TorpedoStraightRunningTimeDetonation"]);
                weapon.stWeaponCode.bTorpedoStraightRunning = Convert.ToBoolean(reader["TorpedoStraightRunning"]);
                weapon.stWeaponCode.bTorpedoWakeHoming = Convert.ToBoolean(reader["TorpedoWakeHoming"]);
                weapon.stWeaponCode.bBallisticMissileRocketBooster = Convert.ToBoolean(reader["BallisticMissileRocketBooster"]);
            }
            // Ordering by the link table's rowid keeps the warheads in the order their links were
            // inserted. Type, Caliber and ExpType are read as 16-bit numbers and cast to their
            // enums.
            using (SqliteCommand command = CreateCommand(connection, "SELECT w.ID, w.Name, w.Type, w.Caliber, w.ExpType, w.PayloadWeaponID FROM WeaponWarheads ww JOIN Warhead w ON w.ID = ww.WarheadID WHERE ww.WeaponID = @ID ORDER BY ww.rowid", weaponDBID))
            using (SqliteDataReader reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    // The weapon is passed as the warhead's owning unit.
                    Warhead warhead = new Warhead(weapon, reader.GetInt32(0), reader.GetString(1));
                    warhead.eWarheadType = (Warhead.EWarheadType)reader.GetInt16(2);
                    warhead.eWarheadCaliber = (Warhead.EWarheadCaliber)reader.GetInt16(3);
                    warhead.eExpType = (Warhead.EExpType)reader.GetInt16(4);
                    // Only the id is kept here; Warhead.GetPayloadWeapon builds the payload weapon
                    // later, on first use.
                    warhead.nPayloadWeaponID = reader.GetInt32(5);
                    ArrayOperate.AddWarhead(ref weapon.arrWarhead, warhead);
                }
            }
            // QuerySensor runs only after QueryIDs has closed its reader, because the id list is
            // complete before the loop starts.
            foreach (int sensorID in QueryIDs(connection, "SELECT SensorID FROM WeaponSensors WHERE WeaponID = @ID ORDER BY rowid", weaponDBID))
            {
                ComponentSensor sensor = QuerySensor(sensorID, ref connection);
                // QuerySensor returns a sensor with no unit, so it is bound to the weapon before
                // it is added.
                sensor.SetActiveUnit(weapon);
                weapon.AddComponentSensor(sensor);
            }
            // Illuminators stay as bare sensor ids with no component objects; for the example's
            // weapon 102 this stores 3.
            foreach (int sensorID in QueryIDs(connection, "SELECT SensorID FROM WeaponIlluminators WHERE WeaponID = @ID ORDER BY rowid", weaponDBID))
            {
                weapon.hashIlluminatorIDs.Add(sensorID);
            }
            // Comm devices come straight from the join, so no second query runs for each device.
            using (SqliteCommand command = CreateCommand(connection, "SELECT c.ID, c.Name FROM WeaponCommDevices wc JOIN CommDevice c ON c.ID = wc.CommDeviceID WHERE wc.WeaponID = @ID ORDER BY wc.rowid", weaponDBID))
            using (SqliteDataReader reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    weapon.AddComponentCommDevice(new ComponentCommDevice(weapon, reader.GetInt32(0), reader.GetString(1)));
                }
            }
            // Targets are read last, over the same connection.
            weapon.cWeaponTarget = new WeaponTarget(weaponDBID, ref connection);
        }

        /// <summary>
        /// An id that is not in the database throws.
        /// </summary>
        public static Weapon.EWeaponType QueryWeaponType(int weaponDBID, Scenario scenario)
        {
            // This lookup uses the scenario's shared connection, which DBConnection opens on first
            // use, and not a connection passed in.
            using (SqliteCommand command = CreateCommand(scenario.DBConnection(), "SELECT Type FROM Weapon WHERE ID = @ID", weaponDBID))
            {
                object type = command.ExecuteScalar();
                // ExecuteScalar returns null when no row matches.
                if (type == null)
                {
                    throw new MessageException("No weapon " + weaponDBID + " in the database");
                }
                return (Weapon.EWeaponType)Convert.ToInt16(type);
            }
        }

        /// <summary>
        /// The sensor as the database holds it, bound to no unit yet; an id that is not there throws.
        /// </summary>
        public static ComponentSensor QuerySensor(int sensorDBID, ref SqliteConnection connection)
        {
            using (SqliteCommand command = CreateCommand(connection, "SELECT Name, Type FROM Sensor WHERE ID = @ID", sensorDBID))
            using (SqliteDataReader reader = command.ExecuteReader())
            {
                if (!reader.Read())
                {
                    throw new MessageException("No sensor " + sensorDBID + " in the database");
                }
                // The unit is null. Callers must bind the sensor with SetActiveUnit, as
                // QueryWeapon does. A row with Type 3 gives Sensor_Type.SemiActive.
                return new ComponentSensor(null, sensorDBID, reader.GetString(0), (ComponentSensor.Sensor_Type)reader.GetInt16(1));
            }
        }

        /// <summary>
        /// The signatures of the unit's class and database row, from its scenario's database.
        /// </summary>
        public static XSection[] QuerySignatures(ActiveUnit unit)
        {
            List<XSection> list = new List<XSection>();
            // CreateCommand binds @ID to the unit's DBID; @Type is added before the command runs.
            using (SqliteCommand command = CreateCommand(unit.mScenario.DBConnection(), "SELECT Type, Front, Side, Rear, Top FROM Signatures WHERE UnitType = @Type AND UnitDBID = @ID ORDER BY rowid", unit.DBID))
            {
                // The enum is stored as its number: a Satellite unit, for example, is matched with
                // UnitType 6.
                command.Parameters.AddWithValue("@Type", (int)unit.GetActiveUnitType());
                using (SqliteDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        XSection xSection = new XSection();
                        xSection.eType = (XSection.ESignatureType)reader.GetInt16(0);
                        xSection.fFront = reader.GetFloat(1);
                        xSection.fSide = reader.GetFloat(2);
                        xSection.fRear = reader.GetFloat(3);
                        xSection.fTop = reader.GetFloat(4);
                        list.Add(xSection);
                    }
                }
            }
            // A unit with no Signatures rows gets an empty array, not null.
            return list.ToArray();
        }

        /// <summary>
        /// The text of a winchester or shotgun code; an empty string for a code that is not in the
        /// database. The loadout, scenario, flag and role that Aircraft.WinchesterShotgunDescription
        /// passes on do not change the text.
        /// </summary>
        public static string QueryEnumLoadoutWinchesterShotgunDescription(int loadoutID, int winchesterShotgun, ref SqliteConnection connection, Scenario scenario, bool flag, Loadout.ELoadoutRole loadoutRole)
        {
            // The row is found by the winchester/shotgun code alone; loadoutID is not part of the
            // query.
            using (SqliteCommand command = CreateCommand(connection, "SELECT Description FROM LoadoutWinchesterShotgun WHERE ID = @ID", winchesterShotgun))
            {
                // Convert.ToString turns both a missing row (null) and a NULL Description (DBNull)
                // into an empty string.
                return Convert.ToString(command.ExecuteScalar());
            }
        }
    }
}
