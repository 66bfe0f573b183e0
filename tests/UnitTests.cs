/*
 * Builds aircraft, submarines, facilities, satellites and groups in memory, without TestDB
 * start-up, and asserts what the unit queries return. The tests fit the units with sensors,
 * mounts, comm devices, fuel, facilities, engines and altitude bands. Sensor and Mount create
 * components for a unit, and Mount also appends the mount to the unit's mount list, which is how
 * mount equipment reaches the unit's arrays. GroupOf and AirBase build groups and runway
 * facilities for the group tests. xUnit makes a new instance of the class for each fact, so every
 * test starts with its own scenario field.
 */
using System.Collections.Generic;
using BELREREX;
using JalriVo;
using Xunit;

namespace Tests
{
    public class UnitTests
    {
        /// <summary>
        /// Only handed by ref to unit constructors and to static calls in these tests.
        /// </summary>
        private Scenario scenario = new Scenario("unused");

        private static ComponentSensor Sensor(ActiveUnit unit, ComponentSensor.Sensor_Type type)
        {
            // The sensor's name is the enum member's name, for example "Radar".
            return new ComponentSensor(unit, 0, type.ToString(), type);
        }

        private static ComponentMount Mount(ActiveUnit unit, params ComponentSensor[] sensors)
        {
            // Sensors go on the mount first, and then the mount joins the unit's mount list. Mount
            // equipment reaches the unit's arrays through that list, as the first test expects the
            // mounted sonar there.
            ComponentMount mount = new ComponentMount(unit, "Mount");
            foreach (ComponentSensor sensor in sensors)
            {
                mount.AddComponentSensor(sensor);
            }
            unit.GetMountList().Add(mount);
            return mount;
        }

        [Fact]
        public void Equipment_SensorsOfTheUnitAndItsMounts()
        {
            Aircraft aircraft = new Aircraft(ref scenario);
            ComponentSensor infrared = Sensor(aircraft, ComponentSensor.Sensor_Type.Infrared);
            ComponentSensor sweep = Sensor(aircraft, ComponentSensor.Sensor_Type.MineSweep);
            ComponentSensor sonar = Sensor(aircraft, ComponentSensor.Sensor_Type.ActiveSonar);
            aircraft.AddComponentSensor(infrared);
            aircraft.AddComponentSensor(sweep);
            Mount(aircraft, sonar);

            // The mine sweep sensor goes only to GetSensorList. Infrared joins the mount's sonar
            // in both arrays, with the unit's own sensors first.
            Assert.Equal(new[] { infrared, sonar }, aircraft.GetSensorArr());
            Assert.Equal(new[] { infrared, sonar }, aircraft.GetSensorArrEx());
            Assert.Equal(new[] { sweep }, aircraft.GetSensorList());
            Assert.False(aircraft.HasRadar());
            // Infrared counts as a passive sensor, and there is no radar until one is added below.
            Assert.True(aircraft.HasInfrared());
            Assert.True(aircraft.HasPassiveSensor());
            Assert.True(aircraft.HasActiveSonar());

            // Adding a sensor clears the array that GetSensorArrEx keeps.
            aircraft.AddComponentSensor(Sensor(aircraft, ComponentSensor.Sensor_Type.Radar));
            // HasRadar was false before the add, so a stale cached array would fail this check.
            Assert.True(aircraft.HasRadar());
        }

        [Fact]
        public void Equipment_SensorKinds()
        {
            Submarine submarine = new Submarine(ref scenario);
            submarine.AddComponentSensor(Sensor(submarine, ComponentSensor.Sensor_Type.PassiveSonar));
            // Passive sonar counts as a passive sensor but not as active sonar.
            Assert.False(submarine.HasActiveSonar());
            Assert.True(submarine.HasPassiveSensor());

            Facility facility = new Facility(ref scenario);
            facility.AddComponentSensor(Sensor(facility, ComponentSensor.Sensor_Type.Radar));
            facility.AddComponentSensor(Sensor(facility, ComponentSensor.Sensor_Type.LaserDesignator));
            // Neither radar nor a laser designator counts as passive, and neither counts as sonar.
            Assert.False(facility.HasPassiveSensor());
            Assert.False(facility.HasActiveSonar());
        }

        [Fact]
        public void Equipment_CommDevicesOfTheUnitAndItsMounts()
        {
            Aircraft aircraft = new Aircraft(ref scenario);
            ComponentCommDevice own = new ComponentCommDevice(aircraft, 1, "Radio");
            aircraft.AddComponentCommDevice(own);
            Assert.Equal(new[] { own }, aircraft.GetCommDeviceArr());
            ComponentMount mount = Mount(aircraft);
            ComponentCommDevice link = new ComponentCommDevice(aircraft, 2, "Link");
            // The link goes straight into the mount's array, not through the unit, yet it still
            // appears after the unit's own device.
            ArrayOperate.AddComponentCommDevice(ref mount.arrCommDevice, link);
            Assert.Equal(new[] { own, link }, aircraft.GetCommDeviceArr());

            Facility facility = new Facility(ref scenario);
            // With mounts treated as aimpoints, a destroyed mount's devices are dropped, so only
            // own, from the working mount, is returned.
            facility.bMountsAreAimpoints = true;
            ComponentMount working = Mount(facility);
            ComponentMount destroyed = Mount(facility);
            ArrayOperate.AddComponentCommDevice(ref working.arrCommDevice, own);
            ArrayOperate.AddComponentCommDevice(ref destroyed.arrCommDevice, link);
            destroyed.eComponentStatus = PlatformComponent.EComponentStatus.Destroyed;
            Assert.Equal(new[] { own }, facility.GetCommDeviceArr());
        }

        [Fact]
        public void Equipment_FuelFacilitiesMagazinesAndEngines()
        {
            Submarine submarine = new Submarine(ref scenario);
            submarine.AddFuelRec(new FuelRec(FuelRec.EFuelType.DieselFuel, 1000, 250.4f));
            submarine.AddFuelRec(new FuelRec(FuelRec.EFuelType.Battery, 500, 100f));
            // Current fuel sums both records, 250.4 + 100 = 350.4, and comes back as 350.
            Assert.Equal(350, submarine.CurrentFuelQuantity());
            // Only the diesel record counts toward refuel room: 1000 − 250.4 = 749.6, and the
            // battery's 400 is left out. The check is to three decimal places.
            Assert.Equal(749.6f, submarine.MaxRefuelQuantity(), 3);
            // A facility with no fuel records has no refuel room.
            Assert.Equal(0f, new Facility(ref scenario).MaxRefuelQuantity());

            ComponentAirFacility hangar = new ComponentAirFacility(submarine, "Hangar", ComponentAirFacility.EFacilityType.const_8, 1, 2, default(GlobalVariables.ERunwayLengthCode));
            ComponentDockFacility dock = new ComponentDockFacility(submarine, "Dock");
            submarine.AddAirFacility(hangar);
            submarine.AddComponentDockFacility(dock);
            Assert.Equal(new[] { hangar }, submarine.GetAirFacilityArr());
            Assert.Equal(new[] { dock }, submarine.GetDockFacilityArr());

            Facility depot = new Facility(ref scenario);
            ComponentMagazine magazine = new ComponentMagazine(submarine, "Magazine");
            // The magazine was made for the submarine, but AddMagazine makes the depot its unit.
            depot.AddMagazine(magazine);
            Assert.Same(depot, magazine.GetActiveUnit());
            Assert.Equal(new[] { magazine }, depot.GetMagazineArr());

            ComponentEngine engine = new ComponentEngine(submarine, 1, "Diesel", ComponentEngine.EPropulsionType.eDiesel);
            // Diesel accepts diesel fuel but not battery. Air-independent takes AirIndepedent, a
            // torpedo engine takes rocket fuel, and nuclear refuses oil fuel.
            Assert.True(engine.AcceptsFuel(FuelRec.EFuelType.DieselFuel));
            Assert.False(engine.AcceptsFuel(FuelRec.EFuelType.Battery));
            engine.ePropulsionType = ComponentEngine.EPropulsionType.eAirIndependent;
            Assert.True(engine.AcceptsFuel(FuelRec.EFuelType.AirIndepedent));
            engine.ePropulsionType = ComponentEngine.EPropulsionType.eTorpedoEngine;
            Assert.True(engine.AcceptsFuel(FuelRec.EFuelType.RocketFuel));
            engine.ePropulsionType = ComponentEngine.EPropulsionType.eNuclear;
            Assert.False(engine.AcceptsFuel(FuelRec.EFuelType.OilFuel));
        }

        [Fact]
        public void Equipment_TypeNamesFlagsSideAndDocking()
        {
            Assert.Equal("Aircraft", new Aircraft(ref scenario).UnitTypeStr());
            Assert.Equal("Submarine", new Submarine(ref scenario).UnitTypeStr());
            Assert.Equal("Facility", new Facility(ref scenario).UnitTypeStr());
            Satellite satellite = new Satellite(ref scenario);
            Assert.Equal("Satellite", satellite.UnitTypeStr());
            Assert.True(satellite.IsSatellite());

            Submarine submarine = new Submarine(ref scenario);
            // method_134 sets bool_25ff true for a submarine with no engines, and false once an
            // electric engine is listed.
            submarine.method_134();
            Assert.True(submarine.bool_25ff);
            submarine.GetEngineList().Add(new ComponentEngine(submarine, 1, "Electric", ComponentEngine.EPropulsionType.eElectric));
            submarine.method_134();
            Assert.False(submarine.bool_25ff);
            Facility building = new Facility(ref scenario);
            // A new facility has bool_25ff true without any call to method_134, and the
            // Mobile_Vehicle category turns it false.
            Assert.True(building.bool_25ff);
            building.eFacilityCategory = Facility.EFacilityCategory.Mobile_Vehicle;
            building.method_134();
            Assert.False(building.bool_25ff);

            List<ActiveUnit> withoutSide = new List<ActiveUnit>();
            // Init, given an empty base map, an empty list and false, appends the submarine to the
            // list passed in.
            submarine.Init(ref scenario, new Dictionary<string, Base>(), withoutSide, false);
            Assert.Equal(new ActiveUnit[] { submarine }, withoutSide);

            // DockingOps hands back the same object on each call, and a new submarine's condition
            // is Underway.
            Assert.Same(submarine.DockingOps(), submarine.DockingOps());
            Assert.Equal(ActiveUnit_DockingOps.EDockingOpsCondition.Underway, submarine.DockingOps().GetDockingOpsCondition());
        }

        private static AltBand Band(float max, float min, int speed)
        {
            // Only nSpeed2 is set here; the other speed fields keep their defaults unless a test
            // sets them.
            AltBand band = new AltBand(max, min);
            band.nSpeed2 = speed;
            return band;
        }

        [Fact]
        public void Kinematics_TopSpeedAndTheBandForAnAltitude()
        {
            ActiveUnit aircraft = new Aircraft(ref scenario);
            ComponentEngine jet = new ComponentEngine(aircraft, 1, "Jet", ComponentEngine.EPropulsionType.eTurbofan);
            jet.AltBands = new[] { Band(1000f, 0f, 400), Band(12000f, 1000f, 550) };
            jet.AltBands[1].nSpeed4 = 900;
            ComponentEngine rocket = new ComponentEngine(aircraft, 2, "Rocket", ComponentEngine.EPropulsionType.eRocket);
            rocket.AltBands = new[] { Band(12000f, 0f, 700) };
            aircraft.GetEngineList().Add(jet);
            aircraft.GetEngineList().Add(rocket);
            ActiveUnit_Kinematics kinematics = new ActiveUnit_Kinematics(ref aircraft);

            // The top speed is the largest speed over both engines' bands: nSpeed4 = 900 beats
            // 700, 550 and 400.
            Assert.Equal(900, kinematics.GetMaxSpeed());
            // 5000 lies in both the jet's 1000–12000 band and the rocket's 0–12000 band, and the
            // jet's band is returned.
            Assert.Same(jet.AltBands[1], kinematics.GetAltBand(5000f, false));
            // With true, 15000 is above every band. The top band is returned, and the unit's
            // altitude moves to its 12000 ceiling.
            Assert.Same(jet.AltBands[1], kinematics.GetAltBand(15000f, true));
            Assert.Equal(12000f, aircraft.GetCurrentAltitude());

            kinematics.SetClimbRate(true, 25f);
            Assert.Equal(25f, kinematics.GetClimbRate());
        }

        [Fact]
        public void Kinematics_OtherUnitsGoToTheLowestBand()
        {
            ActiveUnit submarine = new Submarine(ref scenario);
            ActiveUnit_Kinematics kinematics = new ActiveUnit_Kinematics(ref submarine);
            // With no engines the top speed is 0.
            Assert.Equal(0, kinematics.GetMaxSpeed());
            ComponentEngine engine = new ComponentEngine(submarine, 1, "Diesel", ComponentEngine.EPropulsionType.eDiesel);
            engine.AltBands = new[] { Band(0f, -40f, 20), Band(-40f, -300f, 15) };
            submarine.GetEngineList().Add(engine);
            // -500 is below every band, so the deepest band, -40 to -300, is returned and the
            // altitude is set to its -300 floor.
            Assert.Same(engine.AltBands[1], kinematics.GetAltBand(-500f, true));
            Assert.Equal(-300f, submarine.GetCurrentAltitude());

            // The top speed is worked out once there is an engine.
            Assert.Equal(20, kinematics.GetMaxSpeed());
            // Raising the deep band's speed to 30 leaves the answer at 20, so the value worked out
            // above is kept.
            engine.AltBands[1].nSpeed2 = 30;
            Assert.Equal(20, kinematics.GetMaxSpeed());
        }

        [Fact]
        public void Aircraft_CargoSizeFuelAndTexts()
        {
            Aircraft aircraft = new Aircraft(ref scenario);
            Assert.Equal(CargoType.NoCargo, aircraft.GetCargoType());
            Loadout loadout = new Loadout();
            loadout.eCargoType = CargoType.Personnel;
            loadout.fCargo_Mass = 2000f;
            loadout.fCargo_Crew = 12f;
            loadout.fCargo_Area = 30f;
            // The cargo values come from the loadout; before one is set, the type is NoCargo.
            aircraft.SetLoadout(loadout);
            Assert.Equal(CargoType.Personnel, aircraft.GetCargoType());
            Assert.Equal(2000f, aircraft.Cargo_Mass());
            Assert.Equal(12f, aircraft.Cargo_Crew());
            Assert.Equal(30f, aircraft.Cargo_Area());

            aircraft.fLength = 20f;
            aircraft.fWidth = 15f;
            // Area is length times width: 20 × 15 = 300.
            Assert.Equal(300f, aircraft.Area());
            // With the width held at 15, lengths of 20, 45 and 5 give Small, VLarge and Stealthy.
            Assert.Equal(GlobalVariables.ETargetVisualSizeClass.Small, aircraft.GetTargetVisualSizeClass());
            aircraft.fLength = 45f;
            Assert.Equal(GlobalVariables.ETargetVisualSizeClass.VLarge, aircraft.GetTargetVisualSizeClass());
            aircraft.fLength = 5f;
            Assert.Equal(GlobalVariables.ETargetVisualSizeClass.Stealthy, aircraft.GetTargetVisualSizeClass());

            aircraft.AddFuelRec(new FuelRec(FuelRec.EFuelType.AviationFuel, 3000, 1000f));
            aircraft.AddFuelRec(new FuelRec(FuelRec.EFuelType.AviationFuel, 2000, 500f));
            // The two aviation fuel records add up: the maximum is 3000 + 2000 = 5000, current
            // fuel is 1000 + 500 = 1500, and the room left is 5000 − 1500 = 3500.
            Assert.Equal(5000, aircraft.MaxFuelQuantity());
            Assert.Equal(1500, aircraft.CurrentFuelQuantity());
            Assert.Equal(3500f, aircraft.MaxRefuelQuantity());

            // smethod_12 maps 19 to 100, 100 to 800 and 150 to 3200.
            Assert.Equal(100, Aircraft.smethod_12(19));
            Assert.Equal(800, Aircraft.smethod_12(100));
            Assert.Equal(3200, Aircraft.smethod_12(150));

            // Both texts share the opening sentence and differ by role. const_7 adds leave to
            // attack with the air-to-air gun, and const_0 adds an order to break off at once.
            Assert.Equal("弹药用尽：当任务相关武器消耗完毕后返回基地。允许使用空对空航炮伺机攻击。", Aircraft.WinchesterShotgunDescription(1, 2002, Loadout.ELoadoutRole.const_7, scenario));
            Assert.Equal("弹药用尽：当任务相关武器消耗完毕后返回基地。立即脱离战斗。", Aircraft.WinchesterShotgunDescription(1, 2002, Loadout.ELoadoutRole.const_0, scenario));
        }

        [Fact]
        public void Submarine_DepthSizeDisplacementAndRules()
        {
            Submarine submarine = new Submarine(ref scenario);
            submarine.fLength = 120f;
            // At the default altitude the submarine is surfaced, and its length of 120 gives
            // Large.
            Assert.True(submarine.IsSurfaced());
            Assert.Equal(GlobalVariables.ETargetVisualSizeClass.Large, submarine.GetTargetVisualSizeClass());
            submarine.SetCurrentAltitude(false, -20f);
            Assert.False(submarine.IsSurfaced());
            // At -20 it is submerged but at periscope depth, with a mast height of 2 and a
            // Stealthy size class. At -40 it is below periscope depth.
            Assert.True(submarine.IsAtPeriscopeDepth());
            Assert.Equal(2, submarine.MastHeight());
            Assert.Equal(GlobalVariables.ETargetVisualSizeClass.Stealthy, submarine.GetTargetVisualSizeClass());
            submarine.SetCurrentAltitude(false, -40f);
            Assert.False(submarine.IsAtPeriscopeDepth());

            // Through IDisplacement the standard displacement reads back as set, and IsAPSS
            // follows eSubmarineType.
            IDisplacement displacement = submarine;
            displacement.SetDisplacementStandard(2400f);
            Assert.Equal(2400f, displacement.GetDisplacementStandard());
            Assert.False(displacement.IsAPSS());
            submarine.eSubmarineType = Submarine.ESubmarineType.APSS;
            Assert.True(displacement.IsAPSS());

            Assert.Equal(CargoType.NoCargo, submarine.GetCargoType());
            Assert.False(submarine.GetStoredFlag());
            // An ROV gives a rising-mine range of 0.
            submarine.eSubmarineType = Submarine.ESubmarineType.ROV;
            Assert.Equal(0, submarine.GetMaxRisingMineRange(true));
        }

        [Fact]
        public void Facility_HeightSizeCargoAndAirRules()
        {
            Facility facility = new Facility(ref scenario);
            facility.eFacilityCategory = Facility.EFacilityCategory.Building_Surface;
            // With no damage points a surface building is Stealthy and 1 high. 600 points give
            // Medium and a height of 20, and 5000 points give Large.
            Assert.Equal(GlobalVariables.ETargetVisualSizeClass.Stealthy, facility.GetTargetVisualSizeClass());
            Assert.Equal(1, facility.Height());
            facility.SetInitDamagePoints(600);
            Assert.Equal(600f, facility.GetDamagePoints());
            Assert.Equal(GlobalVariables.ETargetVisualSizeClass.Medium, facility.GetTargetVisualSizeClass());
            Assert.Equal(20, facility.Height());
            facility.SetInitDamagePoints(5000);
            Assert.Equal(GlobalVariables.ETargetVisualSizeClass.Large, facility.GetTargetVisualSizeClass());
            facility.eFacilityCategory = Facility.EFacilityCategory.Mobile_Personnel;
            // Mobile_Personnel gives a height of 2 even with 5000 damage points set.
            Assert.Equal(2, facility.Height());

            facility.fArea = 250.0;
            // An area of 250 gives a cargo mass of 1000. At an area of 4000 the cargo area equals
            // the area and the type is VLargeCargo.
            Assert.Equal(1000f, facility.Cargo_Mass());
            facility.fArea = 4000.0;
            Assert.Equal(4000f, facility.Cargo_Area());
            Assert.Equal(CargoType.VLargeCargo, facility.GetCargoType());

            // A plain building counts as a non-air facility, and the Runway category makes it an
            // air facility. An aircraft is not one.
            Assert.True(facility.IsNonAirFacility());
            Assert.False(facility.IsAirFacility());
            facility.eFacilityCategory = Facility.EFacilityCategory.Runway;
            Assert.True(facility.IsAirFacility());
            Assert.False(new Aircraft(ref scenario).IsAirFacility());
        }

        private static Group GroupOf(Scenario scenario, params ActiveUnit[] units)
        {
            Group group = new Group(ref scenario);
            int i = 0;
            foreach (ActiveUnit unit in units)
            {
                // The counter keeps the keys unit0, unit1 and so on distinct, since Dictionary.Add
                // throws on a repeated key.
                group.GetActiveUnitDict().Add("unit" + i++, unit);
            }
            return group;
        }

        private Facility AirBase(ComponentAirFacility.EFacilityType type, bool dock)
        {
            Facility facility = new Facility(ref scenario);
            facility.eFacilityCategory = Facility.EFacilityCategory.Runway;
            // Each base gets one air facility of the given type on a Runway facility, and dock
            // adds a pier.
            facility.AddAirFacility(new ComponentAirFacility(facility, "Runway", type, 1, 10, default(GlobalVariables.ERunwayLengthCode)));
            if (dock)
            {
                facility.AddComponentDockFacility(new ComponentDockFacility(facility, "Pier"));
            }
            return facility;
        }

        [Fact]
        public void Group_TypeLeadPositionAndMergedEquipment()
        {
            Submarine light = new Submarine(ref scenario);
            light.nWeightEmpty = 1000;
            Submarine heavy = new Submarine(ref scenario);
            heavy.nWeightEmpty = 3000;
            heavy.SetLatitude(null, 10.0);
            heavy.AddComponentSensor(Sensor(heavy, ComponentSensor.Sensor_Type.PassiveSonar));
            light.AddComponentSensor(Sensor(light, ComponentSensor.Sensor_Type.ActiveSonar));
            Group group = GroupOf(scenario, light, heavy);

            Assert.Equal(Group.EGroupType.SubGroup, group.GetGroupType());
            // The heavier empty weight, 3000 against 1000, makes heavy the lead, and the group's
            // latitude is the lead's 10.
            Assert.Same(heavy, group.GetGroupLead());
            Assert.Equal(10.0, group.GetLatitude());
            // Position and altitude setters on the group write through to the lead.
            group.SetLongitude(null, 20.0);
            group.SetCurrentAltitude(false, -30f);
            group.SetCurrentHeading(90f);
            Assert.Equal(20.0, heavy.GetLongitude());
            Assert.Equal(-30f, heavy.GetCurrentAltitude());
            Assert.Equal(90f, group.GetCurrentHeading());
            // Sensors from both members merge to 2. With no magazines in any member, the magazine
            // array is null.
            Assert.Equal(2, group.GetSensorArr().Length);
            Assert.Null(group.GetMagazineArr());
        }

        [Fact]
        public void Group_TypesFromMembers()
        {
            // An empty group reports AirGroup and has no lead.
            Assert.Equal(Group.EGroupType.AirGroup, GroupOf(scenario).GetGroupType());
            Assert.Null(GroupOf(scenario).GetGroupLead());
            // A Runway with const_8 and a pier is a NavalBase, while const_1 without a pier is an
            // AirBase.
            Assert.Equal(Group.EGroupType.NavalBase, GroupOf(scenario, AirBase(ComponentAirFacility.EFacilityType.const_8, true)).GetGroupType());
            Assert.Equal(Group.EGroupType.AirBase, GroupOf(scenario, AirBase(ComponentAirFacility.EFacilityType.const_1, false)).GetGroupType());
            Assert.Equal(Group.EGroupType.AirGroup, GroupOf(scenario, new Aircraft(ref scenario)).GetGroupType());
            Facility vehicle = new Facility(ref scenario);
            vehicle.eFacilityCategory = Facility.EFacilityCategory.Mobile_Vehicle;
            Assert.Equal(Group.EGroupType.MobileGroup, GroupOf(scenario, vehicle).GetGroupType());
        }

        [Fact]
        public void Group_BasesLeadWithTheFirstMemberAndMergeTheirFacilities()
        {
            Facility first = AirBase(ComponentAirFacility.EFacilityType.const_8, false);
            Facility second = AirBase(ComponentAirFacility.EFacilityType.const_8, true);
            second.nWeightEmpty = 9000;
            ComponentMagazine magazine = new ComponentMagazine(second, "Magazine");
            second.AddMagazine(magazine);
            Group group = GroupOf(scenario, first, second);

            Assert.Equal(Group.EGroupType.NavalBase, group.GetGroupType());
            // Bases lead with the first member added, even though second is heavier at 9000.
            Assert.Same(first, group.GetGroupLead());
            // Air facilities merge in member order, while the dock and the magazine come only from
            // second.
            Assert.Equal(new[] { first.GetAirFacilityArr()[0], second.GetAirFacilityArr()[0] }, group.GetAirFacilityArr());
            Assert.Equal(second.GetDockFacilityArr(), group.GetDockFacilityArr());
            Assert.Equal(new[] { magazine }, group.GetMagazineArr());

            Facility office = new Facility(ref scenario);
            // A plain facility alongside a base makes the group an Installation.
            Assert.Equal(Group.EGroupType.Installation, GroupOf(scenario, office, first).GetGroupType());
        }

        [Fact]
        public void Ids_AreNewOnEachGenIDAndDropUnderscores()
        {
            Aircraft aircraft = new Aircraft(ref scenario, "a_b_c");
            // Underscores are stripped from the id given to the constructor.
            Assert.Equal("abc", aircraft.sID);
            aircraft.GenID();
            string first = aircraft.sID;
            // Each GenID call gives a new id, and that id is lower-case.
            aircraft.GenID();
            Assert.NotEqual(first, aircraft.sID);
            Assert.Equal(aircraft.sID.ToLower(), aircraft.sID);

            ComponentEngine engine = new ComponentEngine(aircraft, 1, "Jet", ComponentEngine.EPropulsionType.eTurbojet);
            engine.GenID();
            ComponentCargo cargo = new ComponentCargo(aircraft);
            cargo.GenID();
            Assert.NotNull(engine.sID);
            // An engine and a cargo component on the same aircraft get different ids.
            Assert.NotEqual(engine.sID, cargo.sID);
        }
    }
}
