/*
 * An airfield-type component of a unit. It records facility type, aircraft size class, runway
 * length code and capacity, and keeps a string-keyed aircraft dictionary that is created on first
 * use.
 */
using System;
using System.Collections.Concurrent;

namespace JalriVo
{
    public sealed class ComponentAirFacility : PlatformComponent
    {
        /// <summary>
        /// Unnumbered members continue from the previous one: const_2 to const_7 are 2002 to 2007,
        /// const_9 is 3002, and const_11 and const_12 are 4002 and 4003.
        /// </summary>
        public enum EFacilityType : short
        {
            const_0 = 1001,
            const_1 = 2001,
            const_2,
            const_3,
            const_4,
            const_5,
            const_6,
            const_7,
            const_8 = 3001,
            const_9,
            const_10 = 4001,
            const_11,
            const_12
        }

        private EFacilityType eFacilityType;

        private GlobalVariables.EAircraftSizeClass eAircraftSizeClass;

        public int nCapacity;

        private Lazy<ConcurrentDictionary<string, Aircraft>> mAircraftDict;

        public GlobalVariables.ERunwayLengthCode eRunwayLengthCode;

        public ComponentAirFacility(ActiveUnit activeUnit, string name, EFacilityType facilityType, int aircraftSizeClass, int capacity, GlobalVariables.ERunwayLengthCode runwayLengthCode)
            : base(activeUnit)
        {
            Name = name;
            eFacilityType = facilityType;
            // The int is cast without a range check, so any value is accepted, including ones with
            // no named size class.
            eAircraftSizeClass = (GlobalVariables.EAircraftSizeClass)aircraftSizeClass;
            eRunwayLengthCode = runwayLengthCode;
            // Lazy builds the dictionary only when Value is first read; its default mode lets only
            // one thread create it.
            mAircraftDict = new Lazy<ConcurrentDictionary<string, Aircraft>>();
            nCapacity = capacity;
        }

        public override EComponentStatus ComponentStatus()
        {
            return base.ComponentStatus();
        }

        public EFacilityType GetFacilityType()
        {
            return eFacilityType;
        }
    }
}
