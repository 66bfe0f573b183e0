/*
 * Helpers that grow the component arrays one element at a time, plus one helper that joins two
 * sensor arrays. Each Add method takes the array by ref, builds a copy one slot longer, puts the
 * new item in the last slot and replaces the caller's variable with that copy. Each call copies
 * the whole array, so n appends cost O(n²) copying. Passing a null array throws a
 * NullReferenceException when its Length is read.
 */
using System;
using Microsoft.VisualBasic;
using JalriVo;
using static JalriVo.Doctrine;
using Microsoft.VisualBasic.CompilerServices;

namespace BELREREX
{
    public sealed class ArrayOperate
    {
	    /// <summary>
	    /// Utils.CopyArray fills the new, longer array with the old elements in order. For example,
	    /// a 3-element array becomes 4 elements with the new option at index 3. Any other reference
	    /// to the old array still sees 3 elements. A null item is stored as given.
	    /// </summary>
	    public static void AddWRAOption(ref WRAOption[] options, WRAOption option)
        {
            options = (WRAOption[]) Utils.CopyArray(options, new WRAOption[options.Length + 1]);
            options[options.Length - 1] = option;
        }

        /// <summary>
        /// Either argument being null throws when its Length is read, before anything is copied.
        /// </summary>
        public static ComponentSensor[] MergeComponentSensor(ref ComponentSensor[] firstSensors, ref ComponentSensor[] secondSensors)
        {
            // Neither input array is replaced, and the result keeps their order: all of the first, then all of the second.
            ComponentSensor[] sensorArray = new ComponentSensor[firstSensors.Length + secondSensors.Length];
            firstSensors.CopyTo(sensorArray, 0);
            secondSensors.CopyTo(sensorArray, firstSensors.Length);
            return sensorArray;
        }

        /// <summary>
        /// Works the same way as AddWRAOption: the caller's reference is replaced and the new
        /// record goes last.
        /// </summary>
        public static void AddWeaponRec(ref WeaponRec[] weaponRecs, WeaponRec weaponRec)
        {
            weaponRecs = (WeaponRec[]) Utils.CopyArray(weaponRecs, new WeaponRec[weaponRecs.Length + 1]);
            weaponRecs[weaponRecs.Length - 1] = weaponRec;
        }

        public static void AddAirFacility(ref ComponentAirFacility[] airFacilities, ComponentAirFacility airFacility)
        {
            airFacilities = (ComponentAirFacility[]) Utils.CopyArray(airFacilities, new ComponentAirFacility[airFacilities.Length + 1]);
            airFacilities[airFacilities.Length - 1] = airFacility;
        }

        public static void AddComponentCommDevice(ref ComponentCommDevice[] commDevices, ComponentCommDevice commDevice)
        {
            commDevices = (ComponentCommDevice[]) Utils.CopyArray(commDevices, new ComponentCommDevice[commDevices.Length + 1]);
            commDevices[commDevices.Length - 1] = commDevice;
        }

        public static void AddComponentDockFacility(ref ComponentDockFacility[] dockFacilities, ComponentDockFacility dockFacility)
        {
            dockFacilities = (ComponentDockFacility[]) Utils.CopyArray(dockFacilities, new ComponentDockFacility[dockFacilities.Length + 1]);
            dockFacilities[dockFacilities.Length - 1] = dockFacility;
        }

        /// <summary>
        /// Appends one fuel record in the same way; earlier records keep their indices.
        /// </summary>
        public static void AddFuelRec(ref FuelRec[] fuelRecs, FuelRec fuelRec)
        {
            fuelRecs = (FuelRec[]) Utils.CopyArray(fuelRecs, new FuelRec[fuelRecs.Length + 1]);
            fuelRecs[fuelRecs.Length - 1] = fuelRec;
        }

        public static void AddMagazine(ref ComponentMagazine[] magazines, ComponentMagazine magazine)
        {
            magazines = (ComponentMagazine[]) Utils.CopyArray(magazines, new ComponentMagazine[magazines.Length + 1]);
            magazines[magazines.Length - 1] = magazine;
        }

        public static void AddWarhead(ref Warhead[] warheads, Warhead warhead)
        {
            warheads = (Warhead[]) Utils.CopyArray(warheads, new Warhead[warheads.Length + 1]);
            warheads[warheads.Length - 1] = warhead;
        }

        /// <summary>
        /// Appends one sensor to a single array, whereas MergeComponentSensor joins two whole
        /// arrays into a new one.
        /// </summary>
        public static void AddComponentSensor(ref ComponentSensor[] sensors, ComponentSensor sensor)
        {
            sensors = (ComponentSensor[]) Utils.CopyArray(sensors, new ComponentSensor[sensors.Length + 1]);
            sensors[sensors.Length - 1] = sensor;
        }
    }

}
