/*
 * Writes small sets of rows into the scenario's database with SQL, loads weapons and units from
 * them, and checks what the library reads back: weapon fields and flags, warheads, seekers,
 * illuminators and data links, target kinds, damage tables, guidance kinds and texts, signatures,
 * rising-mine ranges and loadout text. The private helpers each write one kind of row. Guided and
 * WeaponWithWarhead write their rows first and load the weapon last, so a row added after them
 * needs a fresh load to be seen. xUnit builds a new instance of the class for each test, so each
 * test starts from its own scenario field.
 */
using System.Collections.Generic;
using BELREREX;
using JalriVo;
using Microsoft.Data.Sqlite;
using Xunit;

namespace Tests
{
    public class DatabaseTests
    {
        private Scenario scenario = TestDB.NewScenario();

        private void AddSensor(int id, ComponentSensor.Sensor_Type type)
        {
            // The sensor type is stored twice: its enum name as the sensor's name and its integer
            // value as the type.
            TestDB.Execute(scenario, "INSERT INTO Sensor (ID, Name, Type) VALUES (@p0, @p1, @p2)", id, type.ToString(), (int)type);
        }

        private void Link(string table, string column, int weaponID, int id)
        {
            // Writes one row of a weapon link table; the table and column names are joined into
            // the SQL text, and the two ids go in as parameters.
            TestDB.Execute(scenario, "INSERT INTO " + table + " (WeaponID, " + column + ") VALUES (@p0, @p1)", weaponID, id);
        }

        private void SetColumn(string table, string column, int id, object value)
        {
            // Changes one column of the row with the given ID, for columns that the TestDB
            // builders do not take as arguments.
            TestDB.Execute(scenario, "UPDATE " + table + " SET " + column + " = @p0 WHERE ID = @p1", value, id);
        }

        private void AddTargets(int weaponID, params string[] columns)
        {
            // The row is inserted first with only its weapon ID, then each named target column is
            // set to 1; columns not named stay as inserted, and the tests read them back as false.
            TestDB.Execute(scenario, "INSERT INTO WeaponTargets (WeaponID) VALUES (@p0)", weaponID);
            foreach (string column in columns)
            {
                TestDB.Execute(scenario, "UPDATE WeaponTargets SET " + column + " = 1 WHERE WeaponID = @p0", weaponID);
            }
        }

        [Fact]
        public void NewWeapon_FillsTheWeaponFromItsRows()
        {
            TestDB.Execute(scenario, "INSERT INTO Weapon (ID, Name, Type, Length, CruiseAltitude, AirRangeMax, AirRangeMin, SurfaceRangeMax, SurfaceRangeMin, LandRangeMax, LandRangeMin, SubsurfaceRangeMax, SubsurfaceRangeMin, INSNavigation, TerminalIllumination) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10, @p11, @p12, @p13, @p14)",
                10, "Test missile", (int)Weapon.EWeaponType.GuidedWeapon, 4.5, 300.0, 40.0, 1.0, 20.0, 2.0, 10.0, 3.0, 5.0, 4.0, 1, 1);
            // The third argument is the warhead's own ID; the weapon keeps its warheads in the
            // order the rows were added, as the check on arrWarhead shows.
            TestDB.AddWarhead(scenario, 10, 1, Warhead.EWarheadType.HE_BlastFrag);
            TestDB.AddWarhead(scenario, 10, 2, Warhead.EWarheadType.Fragmentation);
            AddSensor(1, ComponentSensor.Sensor_Type.Radar);
            Link("WeaponSensors", "SensorID", 10, 1);
            // Illuminator 7 has no Sensor row, yet the weapon still keeps the ID in
            // hashIlluminatorIDs.
            Link("WeaponIlluminators", "SensorID", 10, 7);
            TestDB.Execute(scenario, "INSERT INTO CommDevice (ID, Name) VALUES (@p0, @p1)", 3, "Link");
            Link("WeaponCommDevices", "CommDeviceID", 10, 3);
            AddTargets(10, "Aircraft");

            Weapon weapon = TestDB.NewWeapon(scenario, 10);
            Assert.Equal(10, weapon.DBID);
            Assert.Equal("Test missile", weapon.Name);
            Assert.Equal(Weapon.EWeaponType.GuidedWeapon, weapon.GetWeaponType());
            Assert.Equal(4.5f, weapon.fLength);
            Assert.Equal(300f, weapon.GetCruiseAltitude_ASL());
            Assert.Equal(new[] { 40f, 1f, 20f, 2f, 10f, 3f, 5f, 4f }, new[] { weapon.fAirRangeMax, weapon.fAirRangeMin, weapon.fSurfaceRangeMax, weapon.fSurfaceRangeMin, weapon.fLandRangeMax, weapon.fLandRangeMin, weapon.fSubsurfaceRangeMax, weapon.fSubsurfaceRangeMin });
            Assert.Equal(new[] { Warhead.EWarheadType.HE_BlastFrag, Warhead.EWarheadType.Fragmentation }, new[] { weapon.arrWarhead[0].eWarheadType, weapon.arrWarhead[1].eWarheadType });
            Assert.Equal(ComponentSensor.Sensor_Type.Radar, Assert.Single(weapon.GetSensorArr()).eSensorType);
            // Each seeker sensor loaded with the weapon has the weapon itself as its active unit.
            Assert.Same(weapon, weapon.GetSensorArr()[0].GetActiveUnit());
            Assert.Equal(new[] { 7 }, weapon.hashIlluminatorIDs);
            Assert.Equal("Link", Assert.Single(weapon.GetCommDeviceArr()).Name);
            Assert.True(weapon.stWeaponCode.bWeaponINSNavigation && weapon.stWeaponCode.bTerminalIllumination);
            // IlluminateAtLaunch was never set, so it stays false, while the two columns set to 1
            // read true.
            Assert.False(weapon.stWeaponCode.bIlluminateAtLaunch);
            Assert.True(weapon.cWeaponTarget.bAircraft);
            Assert.False(string.IsNullOrEmpty(weapon.sID));
            // Each load gets a fresh, non-empty sID, even when it reads the same row.
            Assert.NotEqual(weapon.sID, TestDB.NewWeapon(scenario, 10).sID);

            // When an id is given, NewWeapon uses it instead of generating one; here "my_id" comes
            // back as "myid".
            Assert.Equal("myid", Weapon.NewWeapon(ref scenario, 10, "my_id").sID);
            Assert.Null(TestDB.NewWeapon(scenario, 11));
            // A missing row and the ID 0 both give null instead of a weapon.
            Assert.Null(TestDB.NewWeapon(scenario, 0));
        }

        [Fact]
        public void NewWeapon_AdjustsHGVsRVsAndBallisticMissiles()
        {
            TestDB.AddWeapon(scenario, 1, Weapon.EWeaponType.HGV);
            // A cruise altitude of 150000 is stored here, but for an HGV it reads back as 100000.
            SetColumn("Weapon", "CruiseAltitude", 1, 150000.0);
            TestDB.AddWeapon(scenario, 2, Weapon.EWeaponType.RV);
            TestDB.AddWeapon(scenario, 3, Weapon.EWeaponType.BallisticMissile);
            // The last argument makes the warhead carry another weapon, here the RV with ID 2, as
            // GetPayloadWeapon confirms below.
            TestDB.AddWarhead(scenario, 3, 1, Warhead.EWarheadType.Weapon, 2);
            TestDB.AddWeapon(scenario, 4, Weapon.EWeaponType.BallisticMissile);
            TestDB.AddWarhead(scenario, 4, 2, Warhead.EWarheadType.Nuclear);
            TestDB.AddWeapon(scenario, 5, Weapon.EWeaponType.Rocket);
            // The booster flag is the only difference between rockets 5 and 6, which carry the
            // same RV payload, and it alone makes rocket 5 a ballistic missile.
            SetColumn("Weapon", "BallisticMissileRocketBooster", 5, 1);
            TestDB.AddWarhead(scenario, 5, 3, Warhead.EWarheadType.Weapon, 2);
            TestDB.AddWeapon(scenario, 6, Weapon.EWeaponType.Rocket);
            TestDB.AddWarhead(scenario, 6, 4, Warhead.EWarheadType.Weapon, 2);

            Assert.Equal(100000f, TestDB.NewWeapon(scenario, 1).GetCruiseAltitude_ASL());
            Assert.Equal(1f, TestDB.NewWeapon(scenario, 2).fSurfaceRangeMin);
            Weapon missile = TestDB.NewWeapon(scenario, 3);
            Assert.Equal(new[] { Weapon.EASMode.const_1 }, missile.listASMode);
            Assert.Equal(Weapon.EWeaponType.RV, missile.arrWarhead[0].GetPayloadWeapon(scenario).GetWeaponType());
            // A ballistic missile with a nuclear warhead and no payload weapon gets no AS modes,
            // and its warhead returns null as payload.
            Assert.Empty(TestDB.NewWeapon(scenario, 4).listASMode);
            Assert.Null(TestDB.NewWeapon(scenario, 4).arrWarhead[0].GetPayloadWeapon(scenario));
            Weapon rocket = TestDB.NewWeapon(scenario, 5), plain = TestDB.NewWeapon(scenario, 6);
            Assert.True(rocket.IsBallisticMissile() && rocket.IsMissile());
            Assert.Equal(new[] { Weapon.EASMode.const_1 }, rocket.listASMode);
            // Without the booster flag the rocket counts as neither kind of missile and gets no AS
            // mode.
            Assert.False(plain.IsBallisticMissile() || plain.IsMissile());
            Assert.Empty(plain.listASMode);
        }

        [Fact]
        public void Targets_FlagsNamesAndKinds()
        {
            TestDB.AddWeapon(scenario, 1, Weapon.EWeaponType.GuidedWeapon);
            AddTargets(1, "Aircraft", "Submarine", "Torpedo");
            TestDB.AddWeapon(scenario, 2, Weapon.EWeaponType.GuidedWeapon);
            AddTargets(2, "Radar");
            TestDB.AddWeapon(scenario, 3, Weapon.EWeaponType.Decoy_Towed);
            AddTargets(3, "Missile");

            SqliteConnection connection = scenario.DBConnection();
            // WeaponTarget reads the WeaponTargets row of the given weapon ID straight from the
            // connection.
            WeaponTarget target = new WeaponTarget(1, ref connection);
            Assert.True(target.bAircraft && target.bSubmarine && target.bTorpedo);
            Assert.False(target.bRadar || target.bMissile || target.bCRAM);
            // Weapon 9 has no targets row, so bAircraft stays false.
            Assert.False(new WeaponTarget(9, ref connection).bAircraft);

            Weapon antiAir = TestDB.NewWeapon(scenario, 1);
            // One name for each flag that was set, in the order Aircraft, Submarine, Torpedo.
            Assert.Equal(new List<string> { "飞机", "潜艇", "鱼雷" }, antiAir.TargetTypesStr());
            Assert.False(antiAir.CanTargetLand() || antiAir.CanTargetSurface() || antiAir.CanTargetRadar());
            Assert.True(antiAir.CanTargetAir());
            Weapon antiRadar = TestDB.NewWeapon(scenario, 2);
            // The Radar flag alone makes the weapon able to hit land, surface and radar targets,
            // but not air targets.
            Assert.True(antiRadar.CanTargetLand() && antiRadar.CanTargetSurface() && antiRadar.CanTargetRadar());
            Assert.False(antiRadar.CanTargetAir());
            // A towed decoy reads false for air targets even with the Missile flag set.
            Assert.False(TestDB.NewWeapon(scenario, 3).CanTargetAir());
        }

        /// <summary>
        /// Uses the weapon ID as the warhead ID too, and sets the optional warhead column before
        /// loading, so the loaded weapon sees it.
        /// </summary>
        private Weapon WeaponWithWarhead(int id, Weapon.EWeaponType type, Warhead.EWarheadType warheadType, string column = null, int value = 0)
        {
            TestDB.AddWeapon(scenario, id, type);
            TestDB.AddWarhead(scenario, id, id, warheadType);
            if (column != null)
            {
                SetColumn("Warhead", column, id, value);
            }
            return TestDB.NewWeapon(scenario, id);
        }

        private static void AssertDamage(int table, Weapon weapon, GlobalVariables.EArmorRating armor, GlobalVariables.ETargetVisualSizeClass size = GlobalVariables.ETargetVisualSizeClass.Large)
        {
            // The call is repeated 30 times, and each result must lie within 15 of the table value
            // clamped to 0–100; e.g. a table value of 35 accepts 20 to 50, and 100 accepts 85 to
            // 100.
            for (int i = 0; i < 30; i++)
            {
                Assert.InRange(weapon.GetDamagePercent(armor, size), System.Math.Max(0, table - 15), System.Math.Min(100, table + 15));
            }
        }

        [Fact]
        public void Damage_FollowsTheTableOfTheWarheadAndArmour()
        {
            AssertDamage(35, WeaponWithWarhead(1, Weapon.EWeaponType.GuidedWeapon, Warhead.EWarheadType.HEAT), GlobalVariables.EArmorRating.Heavy);
            AssertDamage(100, WeaponWithWarhead(2, Weapon.EWeaponType.GuidedWeapon, Warhead.EWarheadType.HE_BlastFrag), GlobalVariables.EArmorRating.None);
            AssertDamage(0, WeaponWithWarhead(3, Weapon.EWeaponType.GuidedWeapon, Warhead.EWarheadType.Fragmentation), GlobalVariables.EArmorRating.Special);
            // The laser weapon with a COIL warhead is checked for exactly 0 in a single call.
            Assert.Equal(0f, WeaponWithWarhead(4, Weapon.EWeaponType.Laser, Warhead.EWarheadType.Laser_COIL).GetDamagePercent(GlobalVariables.EArmorRating.Medium, GlobalVariables.ETargetVisualSizeClass.Small));

            TestDB.AddWeapon(scenario, 5, Weapon.EWeaponType.Dispenser);
            // The dispenser's warhead carries weapon 4, the laser weapon added just above, and the
            // dispenser's damage comes out as exactly 0.
            TestDB.AddWarhead(scenario, 5, 5, Warhead.EWarheadType.Weapon, 4);
            Assert.Equal(0f, TestDB.NewWeapon(scenario, 5).GetDamagePercent(GlobalVariables.EArmorRating.Medium, GlobalVariables.ETargetVisualSizeClass.Small));
        }

        [Fact]
        public void Damage_GunsAndArmourPiercingRows()
        {
            // The warhead row's Caliber column is set to the enum's integer value before the
            // weapon is loaded.
            Weapon gun = WeaponWithWarhead(1, Weapon.EWeaponType.Gun, Warhead.EWarheadType.Fragmentation_ABM, "Caliber", (int)Warhead.EWarheadCaliber.const_3);
            // Against no armour a small target gets exactly 100 and a medium one about 100, while
            // Special armour gives about 0.
            Assert.Equal(100f, gun.GetDamagePercent(GlobalVariables.EArmorRating.None, GlobalVariables.ETargetVisualSizeClass.Small));
            AssertDamage(100, gun, GlobalVariables.EArmorRating.None, GlobalVariables.ETargetVisualSizeClass.Medium);
            AssertDamage(0, gun, GlobalVariables.EArmorRating.Special);

            // These armour-piercing warheads also set ExpType; the expected values are about 20
            // against Light armour and about 50 against Medium.
            AssertDamage(20, WeaponWithWarhead(2, Weapon.EWeaponType.Gun, Warhead.EWarheadType.ArmorPiercing, "ExpType", (int)Warhead.EExpType.const_54), GlobalVariables.EArmorRating.Light);
            AssertDamage(50, WeaponWithWarhead(3, Weapon.EWeaponType.Gun, Warhead.EWarheadType.SemiAP, "ExpType", (int)Warhead.EExpType.const_48), GlobalVariables.EArmorRating.Medium);
            Weapon other = WeaponWithWarhead(4, Weapon.EWeaponType.GuidedWeapon, Warhead.EWarheadType.LongRodPenetrator);
            AssertDamage(80, other, GlobalVariables.EArmorRating.Heavy);
            // The same long-rod warhead gives about 80 against Heavy armour and exactly 100
            // against Light armour on a small target.
            Assert.Equal(100f, other.GetDamagePercent(GlobalVariables.EArmorRating.Light, GlobalVariables.ETargetVisualSizeClass.Small));
        }

        /// <summary>
        /// Seeker sensors and comm devices get the IDs id*10+i, each kind in its own table; for ID
        /// 4 the first seeker is sensor 40. The flag column, if given, is set to 1 before the
        /// weapon is loaded.
        /// </summary>
        private Weapon Guided(int id, string flagColumn, int commDevices, params ComponentSensor.Sensor_Type[] seekers)
        {
            TestDB.AddWeapon(scenario, id, Weapon.EWeaponType.GuidedWeapon);
            if (flagColumn != null)
            {
                SetColumn("Weapon", flagColumn, id, 1);
            }
            for (int i = 0; i < seekers.Length; i++)
            {
                AddSensor(id * 10 + i, seekers[i]);
                Link("WeaponSensors", "SensorID", id, id * 10 + i);
            }
            for (int i = 0; i < commDevices; i++)
            {
                TestDB.Execute(scenario, "INSERT INTO CommDevice (ID, Name) VALUES (@p0, @p1)", id * 10 + i, "Link");
                Link("WeaponCommDevices", "CommDeviceID", id, id * 10 + i);
            }
            return TestDB.NewWeapon(scenario, id);
        }

        [Fact]
        public void Descriptions_TypeAndGuidance()
        {
            Weapon active = Guided(1, null, 0, ComponentSensor.Sensor_Type.Radar);
            Assert.Equal("制导武器", active.WeaponTypeStr());
            Assert.Equal(Weapon.WeaponGuidanceType.Active, active.GetGuidance());
            Assert.Equal("主动雷达制导(ARH)", active.GuidanceStr());
            // Setting INSNavigation puts an inertial part in front of the active-radar part of the
            // text.
            Assert.Equal("惯导 中程制导与主动雷达制导(ARH) 末端制导", Guided(2, "INSNavigation", 0, ComponentSensor.Sensor_Type.Radar).GuidanceStr());
            Assert.Equal("被动红外", Guided(3, null, 0, ComponentSensor.Sensor_Type.Infrared).GuidanceStr());

            AddSensor(90, ComponentSensor.Sensor_Type.Radar);
            AddSensor(91, ComponentSensor.Sensor_Type.LaserDesignator);
            Weapon radarLit = Guided(4, "IlluminateAtLaunch", 0, ComponentSensor.Sensor_Type.SemiActive);
            // The illuminator links are written after Guided has loaded weapons 4 and 5, so the
            // assertions below load them again to see the links.
            Link("WeaponIlluminators", "SensorID", 4, 90);
            Weapon laserLit = Guided(5, "IlluminateAtLaunch", 0, ComponentSensor.Sensor_Type.LaserSpotTracker);
            Link("WeaponIlluminators", "SensorID", 5, 91);
            // A semi-active seeker lit by a radar sensor reads as SARH, and a laser spot tracker
            // lit by a laser designator reads as SALH.
            Assert.Equal("半主动雷达制导(SARH)", TestDB.NewWeapon(scenario, 4).GuidanceStr());
            Assert.Equal("半主动激光制导(SALH)", TestDB.NewWeapon(scenario, 5).GuidanceStr());

            TestDB.AddWeapon(scenario, 6, Weapon.EWeaponType.Gun);
            Assert.Equal("火炮", TestDB.NewWeapon(scenario, 6).WeaponTypeStr());
            TestDB.AddWeapon(scenario, 7, Weapon.EWeaponType.ContactBomb_Suicide);
            // ContactBomb_Suicide has no text of its own and reads back as its enum name.
            Assert.Equal("ContactBomb_Suicide", TestDB.NewWeapon(scenario, 7).WeaponTypeStr());
        }

        [Fact]
        public void Descriptions_GuidanceKinds()
        {
            // Each line pairs a combination of flag column, comm devices and seeker types with the
            // guidance kind it yields; for example IlluminateAtLaunch with one comm device and no
            // seeker is TVM, and the same flag alone is BeamRiding.
            Assert.Equal(Weapon.WeaponGuidanceType.SemiActive_Plus_Active, Guided(1, "IlluminateAtLaunch", 0, ComponentSensor.Sensor_Type.Radar).GetGuidance());
            Assert.Equal(Weapon.WeaponGuidanceType.TVM, Guided(2, "IlluminateAtLaunch", 1).GetGuidance());
            Assert.Equal(Weapon.WeaponGuidanceType.BeamRiding, Guided(3, "IlluminateAtLaunch", 0).GetGuidance());
            Assert.Equal(Weapon.WeaponGuidanceType.Inertial_Plus_SemiActive, Guided(4, "TerminalIllumination", 0).GetGuidance());
            Assert.Equal(Weapon.WeaponGuidanceType.Datalink_Plus_SemiActive, Guided(5, "TerminalIllumination", 1).GetGuidance());
            Assert.Equal(Weapon.WeaponGuidanceType.Inertial_Plus_Passive, Guided(6, "BearingOnlyLaunch", 0, ComponentSensor.Sensor_Type.ESM).GetGuidance());
            Assert.Equal(Weapon.WeaponGuidanceType.DataLink_Plus_Passive, Guided(7, null, 1, ComponentSensor.Sensor_Type.Infrared).GetGuidance());
            // A data link alone gives command guidance, and with nothing at all the weapon is
            // inertial.
            Assert.Equal(Weapon.WeaponGuidanceType.CommandGuided_Datalinked, Guided(8, null, 1).GetGuidance());
            Assert.Equal(Weapon.WeaponGuidanceType.Inertial, Guided(9, null, 0).GetGuidance());
            // A radar seeker alone is Active, as the previous test shows; with BearingOnlyLaunch
            // it becomes Inertial_Plus_Active, and with a data link it becomes
            // Datalink_Plus_Active.
            Assert.Equal(Weapon.WeaponGuidanceType.Inertial_Plus_Active, Guided(10, "BearingOnlyLaunch", 0, ComponentSensor.Sensor_Type.Radar).GetGuidance());
            Assert.Equal(Weapon.WeaponGuidanceType.Datalink_Plus_Active, Guided(11, null, 1, ComponentSensor.Sensor_Type.Radar).GetGuidance());

            Guided(12, null, 0, ComponentSensor.Sensor_Type.Radar);
            Link("WeaponIlluminators", "SensorID", 12, 120);
            // Adding an illuminator link to a plain radar seeker gives the timeshared semi-active
            // kind, even when the ID has no Sensor row; the weapon is loaded again to see the
            // link.
            Assert.Equal(Weapon.WeaponGuidanceType.TimesharedSemiActive_Plus_Active, TestDB.NewWeapon(scenario, 12).GetGuidance());
            TestDB.AddWeapon(scenario, 13, Weapon.EWeaponType.Decoy_Vehicle);
            // A vehicle decoy with no seekers, links or flags is also inertial.
            Assert.Equal(Weapon.WeaponGuidanceType.Inertial, TestDB.NewWeapon(scenario, 13).GetGuidance());
        }

        [Fact]
        public void Kinds_RangesSizesIdsAndKinematics()
        {
            TestDB.AddWeapon(scenario, 1, Weapon.EWeaponType.RisingMine, 2f);
            TestDB.AddWeapon(scenario, 2, Weapon.EWeaponType.DriftingMine, 11f);
            TestDB.AddWeapon(scenario, 3, Weapon.EWeaponType.Decoy_Expendable);
            TestDB.AddWeapon(scenario, 4, Weapon.EWeaponType.FerryTank);
            TestDB.AddWeapon(scenario, 5, Weapon.EWeaponType.RV);
            TestDB.AddWeapon(scenario, 6, Weapon.EWeaponType.HGV);
            TestDB.AddWeapon(scenario, 7, Weapon.EWeaponType.GuidedWeapon, 4f);
            SetColumn("Weapon", "LandRangeMax", 7, 70.0);
            TestDB.AddWarhead(scenario, 7, 1, Warhead.EWarheadType.HE_BlastFrag);
            TestDB.AddWarhead(scenario, 7, 2, Warhead.EWarheadType.HE_BlastFrag);
            AddTargets(7, "Aircraft");
            Weapon mine = TestDB.NewWeapon(scenario, 1), drifting = TestDB.NewWeapon(scenario, 2), decoy = TestDB.NewWeapon(scenario, 3);
            Weapon tank = TestDB.NewWeapon(scenario, 4), rv = TestDB.NewWeapon(scenario, 5), hgv = TestDB.NewWeapon(scenario, 6), missile = TestDB.NewWeapon(scenario, 7);

            // method_155 holds for the rising mine but not for the drifting one.
            Assert.True(mine.method_155());
            Assert.False(drifting.method_155());
            // GetMaxRange gives the 70 set in LandRangeMax.
            Assert.Equal(70f, missile.GetMaxRange());
            // Two HE warheads do not count as carrying an RV or HGV, and neither does the mine.
            Assert.False(missile.CarriesRVOrHGV() || mine.CarriesRVOrHGV());
            Assert.True(decoy.IsDecoy());
            Assert.False(missile.IsDecoy());
            Assert.True(tank.IsTank());
            Assert.True(rv.IsRVOrHGV() && hgv.IsRVOrHGV() && hgv.IsMissile());
            Assert.False(missile.IsRVOrHGV() || missile.IsBallisticMissile());
            // The booster flag is read at each call, so setting it on a weapon already loaded
            // makes IsBallisticMissile true at once.
            missile.stWeaponCode.bBallisticMissileRocketBooster = true;
            Assert.True(missile.IsBallisticMissile());
            Assert.True(missile.IsMissile() && rv.IsMissile() && missile.IsGuidedWeapon());
            // A mine is neither a missile nor a guided weapon, and an aircraft does not count as a
            // missile.
            Assert.False(mine.IsMissile() || mine.IsGuidedWeapon() || new Aircraft(ref scenario).IsMissile());
            // The number given to AddWeapon after the type differs between the drifting mine, the
            // missile and the rising mine, and the size classes follow it: 11 gives VLarge, 4
            // gives Medium and 2 gives VSmall.
            Assert.Equal(GlobalVariables.ETargetVisualSizeClass.VLarge, drifting.GetTargetVisualSizeClass());
            Assert.Equal(GlobalVariables.ETargetVisualSizeClass.Medium, missile.GetTargetVisualSizeClass());
            Assert.Equal(GlobalVariables.ETargetVisualSizeClass.VSmall, mine.GetTargetVisualSizeClass());

            string[] ids = { missile.sID, missile.arrWarhead[0].sID, missile.arrWarhead[1].sID };
            // GenID gives the weapon and each of its warheads a new id; none matches an earlier
            // one, and the two warheads stay distinct.
            missile.GenID();
            Assert.All(new[] { missile.sID, missile.arrWarhead[0].sID, missile.arrWarhead[1].sID }, id => Assert.DoesNotContain(id, ids));
            Assert.NotEqual(missile.arrWarhead[0].sID, missile.arrWarhead[1].sID);

            // Pitch and angle ranges depend on the weapon kind: 60 for the guided missile, 30 for
            // the mine's second pitch range, and 2 and 25 for the RV.
            Assert.Equal(60f, missile.Kinematics().CanAdjustPitchRange());
            Assert.Equal(30f, mine.Kinematics().CanAdjustPitchRange2());
            Assert.Equal(2f, rv.Kinematics().CanAdjustPitchRange());
            Assert.Equal(25f, rv.Kinematics().CanAdjustAngleRange());
        }

        [Fact]
        public void Signatures_AreReadOncePerScenarioUnitTypeAndDBID()
        {
            // The first signature row fills all four aspects, while the second fills only Front.
            TestDB.Execute(scenario, "INSERT INTO Signatures (UnitType, UnitDBID, Type, Front, Side, Rear, Top) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6)", (int)GlobalVariables.EActiveUnitType.Aircraft, 7, (int)XSection.ESignatureType.Radar, 2.0, 8.0, 3.0, 12.0);
            TestDB.Execute(scenario, "INSERT INTO Signatures (UnitType, UnitDBID, Type, Front) VALUES (@p0, @p1, @p2, @p3)", (int)GlobalVariables.EActiveUnitType.Aircraft, 7, (int)XSection.ESignatureType.Infrared, 5.0);
            Aircraft aircraft = new Aircraft(ref scenario);
            aircraft.DBID = 7;
            XSection[] signatures = aircraft.GetXSectionArr();
            Assert.Equal(new[] { XSection.ESignatureType.Radar, XSection.ESignatureType.Infrared }, new[] { signatures[0].eType, signatures[1].eType });
            // Front, side, rear and top come from the columns of the same names.
            Assert.Equal(new[] { 2f, 8f, 3f, 12f }, new[] { signatures[0].fFront, signatures[0].fSide, signatures[0].fRear, signatures[0].fTop });

            TestDB.Execute(scenario, "DELETE FROM Signatures");
            Aircraft sister = new Aircraft(ref scenario);
            sister.DBID = 7;
            // The rows are gone, yet a second aircraft with the same DBID gets the very same
            // array, so the signatures were read once and kept.
            Assert.Same(signatures, sister.GetXSectionArr());
            Submarine submarine = new Submarine(ref scenario);
            submarine.DBID = 7;
            // The same DBID with another unit type reads nothing, so the kept array is not shared
            // across unit types.
            Assert.Empty(submarine.GetXSectionArr());
            Scenario other = new Scenario(DBOps.DBFile());
            Aircraft elsewhere = new Aircraft(ref other);
            elsewhere.DBID = 7;
            // A fresh scenario reads the now empty table again, so the kept array belongs to the
            // first scenario only.
            Assert.Empty(elsewhere.GetXSectionArr());
        }

        [Fact]
        public void RisingMineRange_IsTheLongestRangeOfTheMinesPayloads()
        {
            Submarine submarine = new Submarine(ref scenario);
            // This scenario has no rising mines, and the submarine gets values that depend only on
            // the flag: 2778 for false and 8334 for true.
            Assert.Equal(2778, submarine.GetMaxRisingMineRange(false));
            Assert.Equal(8334, submarine.GetMaxRisingMineRange(true));

            Scenario mined = TestDB.NewScenario();
            TestDB.AddWeapon(mined, 1, Weapon.EWeaponType.Torpedo);
            TestDB.Execute(mined, "UPDATE Weapon SET SurfaceRangeMax = 2, SubsurfaceRangeMax = 5 WHERE ID = 1");
            TestDB.AddWeapon(mined, 2, Weapon.EWeaponType.RisingMine);
            // Mine 2 carries torpedo 1 as its payload; mine 3 has only an HE warhead and adds no
            // payload range.
            TestDB.AddWarhead(mined, 2, 1, Warhead.EWarheadType.Weapon, 1);
            TestDB.AddWeapon(mined, 3, Weapon.EWeaponType.RisingMine);
            TestDB.AddWarhead(mined, 3, 2, Warhead.EWarheadType.HE_BlastFrag);
            Facility facility = new Facility(ref mined);
            // The torpedo's longer range, 5 for subsurface against 2 for surface, times 1852
            // metres per nautical mile gives 9260.
            Assert.Equal(9260, facility.GetMaxRisingMineRange(false));
            // The result is also stored on the scenario.
            Assert.Equal(9260, mined.MaxRisingMineRange_meters);
            // An aircraft gets 0 even though the scenario has rising mines.
            Assert.Equal(0, new Aircraft(ref mined).GetMaxRisingMineRange(false));
        }

        [Fact]
        public void WinchesterShotgunText_ComesFromTheDatabaseForOtherCodes()
        {
            TestDB.Execute(scenario, "INSERT INTO LoadoutWinchesterShotgun (ID, Description) VALUES (@p0, @p1)", 6001, "返回基地");
            // Code 6001 is looked up by ID in LoadoutWinchesterShotgun, and its Description is
            // returned as stored.
            Assert.Equal("返回基地", Aircraft.WinchesterShotgunDescription(1, 6001, Loadout.ELoadoutRole.const_0, scenario));
            // A code with no row gives an empty string.
            Assert.Equal("", Aircraft.WinchesterShotgunDescription(1, 6002, Loadout.ELoadoutRole.const_0, scenario));
        }
    }
}
