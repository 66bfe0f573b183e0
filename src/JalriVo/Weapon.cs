/*
 * Models a weapon as an active unit: its database-loaded performance data, warheads, seekers,
 * target flags and capability flags, plus the logic that derives behavior from them. NewWeapon is
 * the entry point. It builds an empty weapon through the private constructor, fills it through
 * DBFunctions.QueryWeapon, applies type-specific adjustments and assigns an ID. Init later turns
 * the stored string IDs of the firing parent, linked unit and linked sensor into object references
 * from the scenario. Guidance is derived lazily from the seeker array, comm devices, illuminator
 * IDs and STWeaponCode flags, cached in a nullable field, and turned into a display label by
 * GuidanceStr. GetDamagePercent combines the first warhead's type with the target's armor into a
 * jittered percentage, recursing into a payload weapon when the warhead carries one.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Microsoft.VisualBasic;
using Easy.Common;
using DarkUI.Collections;
using JalriVo.DAL;

namespace JalriVo
{
    /// <summary>
    /// Weapons reuse the ActiveUnit machinery for position, sensors and comm devices. Several
    /// members are overridden so that a weapon never reports itself as a carrier, exposes its own
    /// seeker array, and reads and writes latitude and longitude straight from its fields.
    /// </summary>
    public class Weapon : ActiveUnit, BELREREX.Interface6
    {
        /// <summary>
        /// Backing field for GetWeaponType and SetWeaponType. IsHGV, IsDecoy, IsTank, method_155,
        /// IsRVOrHGV, the damage table and the label builders all branch on it, some through the
        /// getter and some by reading the field directly. Before the database load it holds 0,
        /// which is not a member of EWeaponType.
        /// </summary>
        private Weapon.EWeaponType eWeaponType;
        private GlobalVariables.ETechGenerationClass eTechGenerationClass;
        public int nBurnoutWeight;
        public float fSpan;
        public float fDiameter;
        public int nCEPSurface;
        /// <summary>
        /// Backing field of GetCEP_Surface and SetCEP_Surface. Those accessors touch only this
        /// field and never the public nCEPSurface, so the two values can differ.
        /// </summary>
        int mCEPSurface;
        public int nCEP;
        /// <summary>
        /// Backing field of GetCEP_Land and SetCEP_Land. It is separate from the public nCEP field.
        /// </summary>
        int mCEPLand;
        public float fCruiseAltitude;
        /// <summary>
        /// Reached only through its accessors. NewWeapon caps it at 100000 for HGV weapons after
        /// the database load.
        /// </summary>
        private float fCruiseAltitude_ASL;
        public int nWaypointNumber;
        public int nIlluminationTime;
        public int nAirPOK;
        public int nSurfacePOK;
        public int nLandPOK;
        public int nSubsurfacePOK;
        public int nLaunchSpeedMax;
        public int nLaunchSpeedMin;
        public float fAirRangeMax;
        public float fAirRangeMin;
        public float fSurfaceRangeMax;
        public float fSurfaceRangeMin;
        public float fLandRangeMax;
        public float fLandRangeMin;
        public float fSubsurfaceRangeMax;
        public float fSubsurfaceRangeMin;
        public float fTorpedoRangeCruise;
        public float fTorpedoRangeFull;
        public float fLaunchAltitudeMin;
        public float fLaunchAltitudeMax;
        public float fTargetAltitudeMin;
        public float fTargetAltitudeMax;
        public float fLaunchAltitudeMin_ASL;
        public float fLaunchAltitudeMax_ASL;
        public float fTargetAltitudeMin_ASL;
        public float fTargetAltitudeMax_ASL;
        public int nTargetSpeedMin;
        public int nTargetSpeedMax;
        public float float_47;
        public BELREREX.WeaponTarget cWeaponTarget;
        /// <summary>
        /// Warheads carried by the weapon, an empty array right after construction.
        /// GetDamagePercent reads element 0 without checking the length, so it needs at least one
        /// warhead. CarriesRVOrHGV checks the length first.
        /// </summary>
        public Warhead[] arrWarhead;
        /// <summary>
        /// Sensor database IDs of illuminators. A non-empty set can select timeshared semi-active
        /// guidance in ComputeGuidance. GuidanceStr looks each ID up through
        /// DBFunctions.QuerySensor to choose between a radar and a laser suffix.
        /// </summary>
        public HashSet<int> hashIlluminatorIDs;
        protected float fBT;
        protected float fDRT;
        /// <summary>
        /// Capability flags held as a struct. ComputeGuidance, GuidanceStr and IsBallisticMissile
        /// read them in place through this field.
        /// </summary>
        public Weapon.STWeaponCode stWeaponCode;
        /// <summary>
        /// Resolved by Init from the ID in sFiringParent. It stays null when that string is null or
        /// the ID is not among the scenario's active units.
        /// </summary>
        ActiveUnit mFiringParent;
        protected string sFiringParent;
        /// <summary>
        /// Resolved by Init from sLinkedUnit through the same dictionary lookup as the firing
        /// parent.
        /// </summary>
        private ActiveUnit mLinkedUnit;
        protected string sLinkedUnit;
        public Weapon.ESearchPatternType eSearchPatternType;
        /// <summary>
        /// Guidance cache. It is null until GetGuidance first triggers ComputeGuidance, and after
        /// that the stored value is returned until ComputeGuidance runs again.
        /// </summary>
        private Weapon.WeaponGuidanceType? mGuidance;
        public GeoPoint gpLaunchPoint;

        internal float fDetonationDelay;

        public bool bCanActAsSensor;
        /// <summary>
        /// Set by Init by scanning every active unit's sensors for an ordinal ID match with
        /// sLinkedSensor.
        /// </summary>
        private ComponentSensor mLinkedSensor;
        protected string sLinkedSensor;
        public bool bARM_SEIM;
        [System.Runtime.CompilerServices.AccessedThroughProperty("WeaponWeapons")]
        private ObservableList<WeaponRec> mWeaponRecList;
        /// <summary>
        /// NewWeapon adds const_1 here for ballistic missiles whose first warhead carries an RV or
        /// HGV.
        /// </summary>
        public List<Weapon.EASMode> listASMode;
        internal bool bool_31;
        /// <summary>
        /// Created on the first call to Kinematics and reused afterwards.
        /// </summary>
        private BELREREX.Weapon_Kinematics mWeapon_Kinematics;
        protected ActiveUnit mIlluminatorUnit;
        internal bool bool_32;
        private bool? mCachedFlag;

        /// <summary>
        /// Returns the stored list itself, not a copy, and takes no lock, unlike the setter.
        /// </summary>
        public ObservableList<WeaponRec> GetWeaponRecList()
        {
            return this.mWeaponRecList;
        }

        /// <summary>
        /// Synchronized makes the runtime lock on this instance for the length of the call, so
        /// concurrent setters are serialized. The getter does not take the same lock.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void SetWeaponRecList(ObservableList<WeaponRec> weaponRecs)
        {
            this.mWeaponRecList = weaponRecs;
        }

        /// <summary>
        /// Regenerates the weapon's own ID through the base class, then the ID of every warhead in
        /// arrWarhead. With an empty array, only the weapon's ID changes.
        /// </summary>
        public override void GenID()
        {
            base.GenID();
            Warhead[] array = this.arrWarhead;
            for (int index = 0; index < array.Length; ++index)
                array[index].GenID();
        }

        /// <summary>
        /// Runs the base initializer first, then replaces stored string references with object
        /// references from the scenario. Any exception is tagged, logged through
        /// GameGeneral.OutException and swallowed. The method therefore returns normally, and
        /// references that were not yet resolved stay as they were.
        /// </summary>
        public override void Init(ref Scenario scenario, Dictionary<string, Base> units, List<ActiveUnit> unitsWithoutSide, bool option)
        {
            try
            {
                base.Init(ref scenario, units, unitsWithoutSide, option);
                // TryGetValue writes the default (null) into the out field when the key is
                // missing, so a missing ID leaves the reference null rather than keeping an
                // earlier value.
                if (!Information.IsNothing(sLinkedUnit))
                    scenario.GetActiveUnits().TryGetValue(sLinkedUnit, out mLinkedUnit);
                if (!Information.IsNothing(sFiringParent))
                    scenario.GetActiveUnits().TryGetValue(sFiringParent, out mFiringParent);
                // Sensors are not looked up through an index. Every sensor of every active unit is
                // compared with an ordinal, case-sensitive and culture-independent string match
                // against the stored ID.
                if (!Information.IsNothing(sLinkedSensor))
                {
                    foreach (ActiveUnit activeUnit in scenario.GetActiveUnits().Values)
                    {
                        ComponentSensor[] sensorArr = activeUnit.GetSensorArr();
                        foreach (ComponentSensor sensor in sensorArr)
                        {
                            if (String.CompareOrdinal(sensor.sID, sLinkedSensor) == 0)
                            {
                                mLinkedSensor = sensor;
                                break;
                            }
                        }
                    }
                }
                return;
            }
            catch (Exception exception)
            {
                Exception e = exception;
                e.Data.Add("Error at 100883", "");
                GameGeneral.OutException(ref e);
                // Breaks into an attached debugger only after the exception has been logged.
                // Without a debugger, execution simply continues past the catch.
                if (Debugger.IsAttached)
                    Debugger.Break();
            }
        }

        public void SetTechGenerationClass(GlobalVariables.ETechGenerationClass techGenerationClass)
        {
            eTechGenerationClass = techGenerationClass;
        }

        public float GetCruiseAltitude_ASL()
        {
            return this.fCruiseAltitude_ASL;
        }

        public void SetCruiseAltitude_ASL(float value)
        {
            this.fCruiseAltitude_ASL = value;
        }

        /// <summary>
        /// The heading overrides pass straight through to the base accessors and add no behavior of
        /// their own.
        /// </summary>
        public override float GetCurrentHeading()
        {
            return base.GetCurrentHeading();
        }

        public override void SetCurrentHeading(float heading)
        {
            base.SetCurrentHeading(heading);
        }

        /// <summary>
        /// Virtual, so subclasses may widen the test. Here only the HGV weapon type qualifies, and
        /// NewWeapon relies on it to cap the cruise altitude.
        /// </summary>
        internal virtual bool IsHGV()
        {
            return this.GetWeaponType() == Weapon.EWeaponType.HGV;
        }

        /// <summary>
        /// Returns the weapon's own seeker array. ComputeGuidance and GuidanceStr inspect it, and
        /// for illuminate-at-launch weapons element 0 alone decides the guidance.
        /// </summary>
        public override ComponentSensor[] GetSensorArr()
        {
            return this.arrSensor;
        }

        /// <summary>
        /// Estimates damage as 0 to 100 from the first warhead against a target of the given armor
        /// rating and visual size. Guns against unarmored targets can short-circuit to 100
        /// depending on caliber. Otherwise warhead type and armor pick a base score, which is
        /// jittered by up to 15 either way and clamped. Branches that return 100 or 0 directly skip
        /// the jitter entirely.
        /// </summary>
        public float GetDamagePercent(GlobalVariables.EArmorRating armorRating, GlobalVariables.ETargetVisualSizeClass targetVisualSizeClass)
        {
            // Only the first warhead is considered, even when more are loaded.
            Warhead warhead = this.arrWarhead[0];
            // Gun rounds against unarmored targets. Calibers inside the accepted raw range leave
            // the size switch and continue into the warhead-type table. Every other caliber in the
            // listed size classes returns a flat 100, as does any caliber against a Stealthy
            // target.
            if (armorRating == GlobalVariables.EArmorRating.None && this.GetWeaponType() == Weapon.EWeaponType.Gun)
            {
                switch (targetVisualSizeClass)
                {
                    case GlobalVariables.ETargetVisualSizeClass.Stealthy:
                        return 100.0f;
                    case GlobalVariables.ETargetVisualSizeClass.Small:
                        Warhead.EWarheadCaliber warheadCaliber1 = warhead.eWarheadCaliber;
                        // Raw caliber values 2001 to 2002 continue to the warhead table for Small
                        // targets. The accepted range widens with target size: up to 2003 for
                        // Medium and up to 2004 for Large and VLarge.
                        if ((short)warheadCaliber1 >= 2001 && (short)warheadCaliber1 <= 2002)
                            break;
                        return 100.0f;
                    case GlobalVariables.ETargetVisualSizeClass.Medium:
                        Warhead.EWarheadCaliber warheadCaliber2 = warhead.eWarheadCaliber;
                        if ((short)warheadCaliber2 >= 2001 && (short)warheadCaliber2 <= 2003)
                            break;
                        return 100.0f;
                    case GlobalVariables.ETargetVisualSizeClass.Large:
                    case GlobalVariables.ETargetVisualSizeClass.VLarge:
                        Warhead.EWarheadCaliber warheadCaliber3 = warhead.eWarheadCaliber;
                        if ((short)warheadCaliber3 >= 2001 && (short)warheadCaliber3 <= 2004)
                            break;
                        return 100.0f;
                }
            }
            // Base score before jitter. A warhead type or armor rating not matched below leaves it
            // at 0, which after jitter and clamping yields 0 to 15.
            short num2 = 0;
            switch (warhead.eWarheadType)
            {
                // Incendiary and nuclear warheads both start from a base of 0.
                case Warhead.EWarheadType.Incendiary:
                    num2 = 0;
                    break;
                case Warhead.EWarheadType.SuperFrag:
                // Scores for these fragmentation types step down from 100 (none or handgun-proof)
                // through rifle, HMG and RHA 20 to 35 mm to 30 for Light. Medium, Heavy and
                // Special return 0 with no jitter.
                case Warhead.EWarheadType.Fragmentation_ABM:
                    switch (armorRating)
                    {
                        case GlobalVariables.EArmorRating.None:
                        case GlobalVariables.EArmorRating.Armor_Handgun:
                            num2 = 100;
                            break;
                        case GlobalVariables.EArmorRating.Armor_Rifle:
                            num2 = 90;
                            break;
                        case GlobalVariables.EArmorRating.Armor_HMG:
                            num2 = 80;
                            break;
                        case GlobalVariables.EArmorRating.RHA_20mm:
                            num2 = 70;
                            break;
                        case GlobalVariables.EArmorRating.RHA_25mm:
                            num2 = 60;
                            break;
                        case GlobalVariables.EArmorRating.RHA_30mm:
                            num2 = 50;
                            break;
                        case GlobalVariables.EArmorRating.RHA_35mm:
                            num2 = 40;
                            break;
                        case GlobalVariables.EArmorRating.Light:
                            num2 = 30;
                            break;
                        case GlobalVariables.EArmorRating.Medium:
                        case GlobalVariables.EArmorRating.Heavy:
                        case GlobalVariables.EArmorRating.Special:
                            return 0.0f;
                    }
                    break;
                case Warhead.EWarheadType.Weapon:
                    // A warhead that carries a weapon delegates to the payload weapon's own
                    // estimate. That call again uses the payload's first warhead, so nested
                    // payloads recurse.
                    return this.arrWarhead[0].GetPayloadWeapon(this.mScenario).GetDamagePercent(armorRating, targetVisualSizeClass);
                case Warhead.EWarheadType.Nuclear:
                    num2 = 0;
                    break;
                case Warhead.EWarheadType.HEAT:
                case Warhead.EWarheadType.Cluster_AT:
                    // Shaped-charge and anti-tank cluster warheads score 100 against every rating
                    // except Medium (60), Heavy (35) and Special (15).
                    switch (armorRating)
                    {
                        case GlobalVariables.EArmorRating.Medium:
                            num2 = 60;
                            break;
                        case GlobalVariables.EArmorRating.Heavy:
                            num2 = 35;
                            break;
                        case GlobalVariables.EArmorRating.Special:
                            num2 = 15;
                            break;
                        default:
                            num2 = 100;
                            break;
                    }
                    break;
                case Warhead.EWarheadType.Fragmentation:
                case Warhead.EWarheadType.ContinuousRod:
                case Warhead.EWarheadType.Cluster_AP:
                    // Here Light (50) scores below 35 mm RHA (55). Every rating handled by
                    // default, Medium and heavier included, falls to a base of 0 before jitter.
                    switch (armorRating)
                    {
                        case GlobalVariables.EArmorRating.None:
                        case GlobalVariables.EArmorRating.Armor_Handgun:
                            num2 = 100;
                            break;
                        case GlobalVariables.EArmorRating.Armor_Rifle:
                        case GlobalVariables.EArmorRating.Armor_HMG:
                            num2 = 90;
                            break;
                        case GlobalVariables.EArmorRating.Light:
                            num2 = 50;
                            break;
                        case GlobalVariables.EArmorRating.RHA_20mm:
                            num2 = 80;
                            break;
                        case GlobalVariables.EArmorRating.RHA_25mm:
                            num2 = 70;
                            break;
                        case GlobalVariables.EArmorRating.RHA_30mm:
                            num2 = 60;
                            break;
                        case GlobalVariables.EArmorRating.RHA_35mm:
                            num2 = 55;
                            break;
                        default:
                            num2 = 0;
                            break;
                    }
                    break;
                case Warhead.EWarheadType.Laser_COIL:
                case Warhead.EWarheadType.Laser_DeuteriumFluoride:
                case Warhead.EWarheadType.Laser_SolidStateFiber:
                case Warhead.EWarheadType.Laser_CarbonDioxide:
                    // Laser warheads fall from 100 when unarmored to 10 at 35 mm RHA. Every rating
                    // handled by default returns 0 immediately without jitter.
                    switch (armorRating)
                    {
                        case GlobalVariables.EArmorRating.None:
                            num2 = 100;
                            break;
                        case GlobalVariables.EArmorRating.Armor_Handgun:
                            num2 = 80;
                            break;
                        case GlobalVariables.EArmorRating.Armor_Rifle:
                            num2 = 60;
                            break;
                        case GlobalVariables.EArmorRating.Armor_HMG:
                            num2 = 50;
                            break;
                        case GlobalVariables.EArmorRating.RHA_20mm:
                            num2 = 40;
                            break;
                        case GlobalVariables.EArmorRating.RHA_25mm:
                            num2 = 30;
                            break;
                        case GlobalVariables.EArmorRating.RHA_30mm:
                            num2 = 20;
                            break;
                        case GlobalVariables.EArmorRating.RHA_35mm:
                            num2 = 10;
                            break;
                        default:
                            return 0.0f;
                    }
                    break;
                case Warhead.EWarheadType.ArmorPiercing:
                case Warhead.EWarheadType.HardTargetPenetrator:
                case Warhead.EWarheadType.LongRodPenetrator:
                case Warhead.EWarheadType.SemiAP:
                    // Penetrators choose a sub-table by the warhead's eExpType. const_54 returns 0
                    // for Medium, Heavy and Special; const_47 returns 0 for Heavy and Special;
                    // const_48 only for Special; const_49 gives a score for every listed rating.
                    switch (warhead.eExpType)
                    {
                        case Warhead.EExpType.const_54:
                            switch (armorRating)
                            {
                                case GlobalVariables.EArmorRating.Armor_Handgun:
                                    num2 = 90;
                                    break;
                                case GlobalVariables.EArmorRating.None:
                                    num2 = 100;
                                    break;
                                case GlobalVariables.EArmorRating.Armor_HMG:
                                    num2 = 70;
                                    break;
                                case GlobalVariables.EArmorRating.Armor_Rifle:
                                    num2 = 80;
                                    break;
                                case GlobalVariables.EArmorRating.RHA_25mm:
                                    num2 = 50;
                                    break;
                                case GlobalVariables.EArmorRating.Light:
                                    num2 = 20;
                                    break;
                                case GlobalVariables.EArmorRating.RHA_20mm:
                                    num2 = 60;
                                    break;
                                case GlobalVariables.EArmorRating.RHA_30mm:
                                    num2 = 40;
                                    break;
                                case GlobalVariables.EArmorRating.Medium:
                                case GlobalVariables.EArmorRating.Heavy:
                                case GlobalVariables.EArmorRating.Special:
                                    return 0.0f;
                                case GlobalVariables.EArmorRating.RHA_35mm:
                                    num2 = 30;
                                    break;
                            }
                            break;
                        case Warhead.EExpType.const_47:
                            switch (armorRating)
                            {
                                case GlobalVariables.EArmorRating.Armor_Handgun:
                                    num2 = 85;
                                    break;
                                case GlobalVariables.EArmorRating.None:
                                    num2 = 100;
                                    break;
                                case GlobalVariables.EArmorRating.Armor_HMG:
                                    num2 = 75;
                                    break;
                                case GlobalVariables.EArmorRating.Armor_Rifle:
                                    num2 = 80;
                                    break;
                                case GlobalVariables.EArmorRating.RHA_25mm:
                                    num2 = 65;
                                    break;
                                case GlobalVariables.EArmorRating.Light:
                                    num2 = 50;
                                    break;
                                case GlobalVariables.EArmorRating.Medium:
                                    num2 = 20;
                                    break;
                                case GlobalVariables.EArmorRating.RHA_20mm:
                                    num2 = 70;
                                    break;
                                case GlobalVariables.EArmorRating.Heavy:
                                case GlobalVariables.EArmorRating.Special:
                                    return 0.0f;
                                case GlobalVariables.EArmorRating.RHA_30mm:
                                    num2 = 60;
                                    break;
                                case GlobalVariables.EArmorRating.RHA_35mm:
                                    num2 = 55;
                                    break;
                            }
                            break;
                        case Warhead.EExpType.const_48:
                            switch (armorRating)
                            {
                                case GlobalVariables.EArmorRating.Armor_Handgun:
                                    num2 = 100;
                                    break;
                                case GlobalVariables.EArmorRating.None:
                                    num2 = 100;
                                    break;
                                case GlobalVariables.EArmorRating.Armor_HMG:
                                    num2 = 95;
                                    break;
                                case GlobalVariables.EArmorRating.Armor_Rifle:
                                    num2 = 100;
                                    break;
                                case GlobalVariables.EArmorRating.RHA_25mm:
                                    num2 = 85;
                                    break;
                                case GlobalVariables.EArmorRating.Light:
                                    num2 = 70;
                                    break;
                                case GlobalVariables.EArmorRating.RHA_20mm:
                                    num2 = 90;
                                    break;
                                case GlobalVariables.EArmorRating.Special:
                                    return 0.0f;
                                case GlobalVariables.EArmorRating.RHA_30mm:
                                    num2 = 80;
                                    break;
                                case GlobalVariables.EArmorRating.Medium:
                                    num2 = 50;
                                    break;
                                case GlobalVariables.EArmorRating.Heavy:
                                    num2 = 20;
                                    break;
                                case GlobalVariables.EArmorRating.RHA_35mm:
                                    num2 = 75;
                                    break;
                            }
                            break;
                        case Warhead.EExpType.const_49:
                            switch (armorRating)
                            {
                                case GlobalVariables.EArmorRating.Armor_Handgun:
                                    num2 = 100;
                                    break;
                                case GlobalVariables.EArmorRating.None:
                                    num2 = 100;
                                    break;
                                case GlobalVariables.EArmorRating.Armor_HMG:
                                    num2 = 100;
                                    break;
                                case GlobalVariables.EArmorRating.Armor_Rifle:
                                    num2 = 100;
                                    break;
                                case GlobalVariables.EArmorRating.RHA_25mm:
                                    num2 = 100;
                                    break;
                                case GlobalVariables.EArmorRating.Light:
                                    num2 = 85;
                                    break;
                                case GlobalVariables.EArmorRating.Medium:
                                    num2 = 80;
                                    break;
                                case GlobalVariables.EArmorRating.RHA_20mm:
                                    num2 = 100;
                                    break;
                                case GlobalVariables.EArmorRating.Heavy:
                                    num2 = 50;
                                    break;
                                case GlobalVariables.EArmorRating.Special:
                                    num2 = 20;
                                    break;
                                case GlobalVariables.EArmorRating.RHA_30mm:
                                    num2 = 95;
                                    break;
                                case GlobalVariables.EArmorRating.RHA_35mm:
                                    num2 = 90;
                                    break;
                            }
                            break;
                        default:
                            // Any other eExpType: Heavy (80) and Special (50) go through the
                            // jitter, while every other rating returns exactly 100 at once.
                            if (armorRating == GlobalVariables.EArmorRating.Heavy)
                            {
                                num2 = 80;
                                break;
                            }
                            if (armorRating == GlobalVariables.EArmorRating.Special)
                            {
                                num2 = 50;
                                break;
                            }
                            return 100.0f;
                    }
                    break;
                case Warhead.EWarheadType.HE_BlastFrag:
                case Warhead.EWarheadType.DepthCharge:
                case Warhead.EWarheadType.Torpedo:
                case Warhead.EWarheadType.Cluster_SmartSubs:
                    // Blast, depth-charge, torpedo and smart-submunition warheads score 100 except
                    // against Light (90), Medium (40), Heavy (20) and Special (5).
                    switch (armorRating)
                    {
                        case GlobalVariables.EArmorRating.Light:
                            num2 = 90;
                            break;
                        case GlobalVariables.EArmorRating.Medium:
                            num2 = 40;
                            break;
                        case GlobalVariables.EArmorRating.Heavy:
                            num2 = 20;
                            break;
                        case GlobalVariables.EArmorRating.Special:
                            num2 = 5;
                            break;
                        default:
                            num2 = 100;
                            break;
                    }
                    break;
            }
            // The upper bound passed to Next is exclusive, so the result lies between num2 - 15
            // and num2 + 15 inclusive. For num2 = 90 that is 75 to 105, and anything above 100 is
            // clamped to 100. For num2 = 5 it is -10 to 20, and negatives are clamped to 0.
            int num3 = GameGeneral.GetRandom().Next(num2 - 15, num2 + 16);
            if (num3 > 100)
                return 100.0f;
            else if (num3 < 0)
                return 0.0f;
            else
                return (float)num3;
        }

        /// <summary>
        /// Builds a display label for each target class flagged in cWeaponTarget, always in the
        /// same fixed order. An empty list means no target flag is set.
        /// </summary>
        public List<string> TargetTypesStr()
        {
            List<string> stringList = new List<string>();
            if (this.cWeaponTarget.bAircraft)
                stringList.Add("飞机");
            if (this.cWeaponTarget.bHelicopter)
                stringList.Add("直升机");
            if (this.cWeaponTarget.bSubmarine)
                stringList.Add("潜艇");
            if (this.cWeaponTarget.bSurfaceVessel)
                stringList.Add("水面舰艇");
            if (this.cWeaponTarget.bLandStructureHardened)
                stringList.Add("地面建筑物(硬)");
            if (this.cWeaponTarget.bLandStructureSoft)
                stringList.Add("地面建筑物(软)");
            if (this.cWeaponTarget.bMobileTargetHardened)
                stringList.Add("移动单元(硬)");
            if (this.cWeaponTarget.bMobileTargetSoft)
                stringList.Add("移动单元(软)");
            if (this.cWeaponTarget.bRadar)
                stringList.Add("雷达");
            if (this.cWeaponTarget.bRunway)
                stringList.Add("跑道");
            if (this.cWeaponTarget.bMine)
                stringList.Add("地雷");
            if (this.cWeaponTarget.bMissile)
                stringList.Add("导弹与制导炸弹");
            if (this.cWeaponTarget.bTorpedo)
                stringList.Add("鱼雷");
            return stringList;
        }

        /// <summary>
        /// Maps the weapon type to a display label. Types without a case, such as the two
        /// contact-bomb types or an unset value of 0, fall back to the enum name or number through
        /// ToString.
        /// </summary>
        public string WeaponTypeStr()
        {
            switch (this.GetWeaponType())
            {
                case Weapon.EWeaponType.None:
                    return "无";
                case Weapon.EWeaponType.GuidedWeapon:
                    return "制导武器";
                case Weapon.EWeaponType.Rocket:
                    return "火箭弹";
                case Weapon.EWeaponType.IronBomb:
                    return "炸弹";
                case Weapon.EWeaponType.Gun:
                    return "火炮";
                case Weapon.EWeaponType.Decoy_Expendable:
                    return "抛掷式诱饵";
                case Weapon.EWeaponType.Decoy_Towed:
                    return "拖曳式诱饵";
                case Weapon.EWeaponType.Decoy_Vehicle:
                    return "运载工具诱饵";
                case Weapon.EWeaponType.TrainingRound:
                    return "训练弹";
                case Weapon.EWeaponType.Dispenser:
                    return "布撒武器";
                case Weapon.EWeaponType.GuidedProjectile:
                    return "制导炮弹";
                case Weapon.EWeaponType.Cargo:
                    return "货物";
                case Weapon.EWeaponType.Troops:
                    return "部队";
                case Weapon.EWeaponType.Paratroops:
                    return "伞兵";
                case Weapon.EWeaponType.HeliTowedPackage:
                    return "直升机拖曳包";
                case Weapon.EWeaponType.Torpedo:
                    return "鱼雷";
                case Weapon.EWeaponType.DepthCharge:
                    return "深水炸弹";
                case Weapon.EWeaponType.Sonobuoy:
                    return "声呐浮标";
                case Weapon.EWeaponType.BottomMine:
                    return "沉底水雷";
                case Weapon.EWeaponType.MooredMine:
                    return "系留水雷";
                case Weapon.EWeaponType.FloatingMine:
                    return "浮动水雷";
                case Weapon.EWeaponType.MovingMine:
                    return "移动水雷";
                case Weapon.EWeaponType.RisingMine:
                    return "上浮水雷";
                case Weapon.EWeaponType.DriftingMine:
                    return "漂雷";
                case Weapon.EWeaponType.DummyMine:
                    return "假雷";
                case Weapon.EWeaponType.SensorPod:
                    return "传感器舱";
                case Weapon.EWeaponType.DropTank:
                    return "副油箱";
                case Weapon.EWeaponType.BuddyStore:
                    return "Buddy Store";
                case Weapon.EWeaponType.FerryTank:
                    return "Ferry Tank";
                case Weapon.EWeaponType.RV:
                    return "Re-Entry Vehicle";
                case Weapon.EWeaponType.BallisticMissile:
                    return "弹道导弹";
                case Weapon.EWeaponType.HGV:
                    return "超音速滑翔飞行器";
                case Weapon.EWeaponType.Laser:
                    return "激光";
                default:
                    return this.GetWeaponType().ToString();
            }
        }

        /// <summary>
        /// Always reports Weapon, whatever the weapon type.
        /// </summary>
        public override GlobalVariables.EActiveUnitType GetActiveUnitType()
        {
            return GlobalVariables.EActiveUnitType.Weapon;
        }

        /// <summary>
        /// Only sonobuoys expose their own comm devices; every other type returns what the base
        /// class supplies. ComputeGuidance counts comm devices through this method, so its datalink
        /// choices follow the same rule.
        /// </summary>
        public override ComponentCommDevice[] GetCommDeviceArr()
        {
            if (this.GetWeaponType() == Weapon.EWeaponType.Sonobuoy)
                return arrCommDevice;
            else
                return base.GetCommDeviceArr();
        }

        /// <summary>
        /// True for weapon types whose raw values lie in 4004 to 4008: BottomMine, MooredMine,
        /// FloatingMine, MovingMine and RisingMine. DriftingMine (4009) and DummyMine (4011) fall
        /// outside the range, and any new member numbered inside that span would change the result.
        /// </summary>
        public bool method_155()
        {
            Weapon.EWeaponType weaponType = this.GetWeaponType();
            return weaponType >= Weapon.EWeaponType.BottomMine && weaponType <= Weapon.EWeaponType.RisingMine;
        }

        /// <summary>
        /// Returns the largest of the four per-domain maximum ranges; minimum and torpedo ranges
        /// play no part. Example: air 40, surface 120, land 0 and subsurface 0 give 120.
        /// </summary>
        public float GetMaxRange()
        {
            return Math.Max(this.fAirRangeMax, Math.Max(this.fSurfaceRangeMax, Math.Max(this.fLandRangeMax, this.fSubsurfaceRangeMax)));
        }

        public Weapon.EWeaponType GetWeaponType()
        {
            return this.eWeaponType;
        }

        public void SetWeaponType(Weapon.EWeaponType weaponType)
        {
            this.eWeaponType = weaponType;
        }

        /// <summary>
        /// Lazy accessor. The first call computes and caches the guidance. Later calls return the
        /// cache even if sensors or flags have since changed, unless ComputeGuidance is called
        /// again.
        /// </summary>
        public Weapon.WeaponGuidanceType GetGuidance()
        {
            if (!this.mGuidance.HasValue)
                this.ComputeGuidance();
            return this.mGuidance.Value;
        }

        public int GetCEP_Surface()
        {
            return this.mCEPSurface;
        }

        public void SetCEP_Surface(int value)
        {
            this.mCEPSurface = value;
        }

        public int GetCEP_Land()
        {
            return this.mCEPLand;
        }

        public void SetCEP_Land(int value)
        {
            this.mCEPLand = value;
        }

        public ActiveUnit GetFiringParent()
        {
            return mFiringParent;
        }

        /// <summary>
        /// A weapon never acts as a carrier.
        /// </summary>
        public override bool IsCarrier()
        {
            return false;
        }

        /// <summary>
        /// Builds the kinematics object on first use. C# cannot pass this by ref, so it is copied
        /// into a local first; the constructor's ref parameter can reassign only that local, never
        /// the weapon itself.
        /// </summary>
        public virtual BELREREX.Weapon_Kinematics Kinematics()
        {
            if (Information.IsNothing(this.mWeapon_Kinematics))
            {
                ActiveUnit activeUnit = this;
                this.mWeapon_Kinematics = new BELREREX.Weapon_Kinematics(ref activeUnit);
            }
            return this.mWeapon_Kinematics;
        }

        /// <summary>
        /// Checks the array length first, so a weapon with no warheads returns false instead of
        /// indexing an empty array. Only the first warhead is asked, and it receives the scenario.
        /// </summary>
        public bool CarriesRVOrHGV()
        {
            return this.arrWarhead.Length != 0 && this.arrWarhead[0].CarriesRVOrHGV(this.mScenario);
        }

        /// <summary>
        /// These position overrides ignore the _HintIsOperating argument and read or write the
        /// stored coordinate fields directly, without calling the base implementation.
        /// </summary>
        public override double GetLongitude(bool? _HintIsOperating = new bool?())
        {
            return this.fLongitude;
        }

        public override void SetLongitude(bool? _HintIsOperating = new bool?(), double value = 0.0)
        {
            this.fLongitude = value;
        }

        public override double GetLatitude(bool? _HintIsOperating = new bool?())
        {
            return this.fLatitude;
        }

        public override void SetLatitude(bool? _HintIsOperating = new bool?(), double value = 0.0)
        {
            this.fLatitude = value;
        }

        /// <summary>
        /// Radar counts as a land target here. A weapon whose only target flag is radar therefore
        /// reports true from CanTargetLand, CanTargetSurface and CanTargetRadar alike.
        /// </summary>
        public bool CanTargetLand()
        {
            return this.cWeaponTarget.bLandStructureHardened || this.cWeaponTarget.bLandStructureSoft || this.cWeaponTarget.bMobileTargetHardened || this.cWeaponTarget.bMobileTargetSoft || this.cWeaponTarget.bRunway || this.cWeaponTarget.bRadar;
        }

        public bool CanTargetSurface()
        {
            return this.cWeaponTarget.bSurfaceVessel || this.cWeaponTarget.bRadar;
        }

        public bool CanTargetRadar()
        {
            return this.cWeaponTarget.bRadar;
        }

        /// <summary>
        /// A weapon counts as ballistic either by its type or by the rocket-booster flag, so a
        /// weapon of another type with that flag set also qualifies.
        /// </summary>
        public override bool IsBallisticMissile()
        {
            if (this.GetWeaponType() == Weapon.EWeaponType.BallisticMissile)
                return true;
            else
                return this.stWeaponCode.bBallisticMissileRocketBooster;
        }

        /// <summary>
        /// Decoy types are rejected before cWeaponTarget is checked for null. After that, only the
        /// missile and aircraft flags count, so a weapon flagged only for helicopters returns
        /// false.
        /// </summary>
        public bool CanTargetAir()
        {
            if (this.GetWeaponType() == Weapon.EWeaponType.Decoy_Vehicle)
                return false;
            else if (this.GetWeaponType() == Weapon.EWeaponType.Decoy_Expendable)
                return false;
            else if (this.GetWeaponType() == Weapon.EWeaponType.Decoy_Towed)
                return false;
            else if (Information.IsNothing(this.cWeaponTarget))
                return false;
            else
                return this.cWeaponTarget.bMissile || this.cWeaponTarget.bAircraft;
        }

        public bool IsRVOrHGV()
        {
            return this.GetWeaponType() == Weapon.EWeaponType.RV || this.GetWeaponType() == Weapon.EWeaponType.HGV;
        }

        /// <summary>
        /// The size class depends on length alone, using strict greater-than tests. A length of 4.0
        /// gives Medium, exactly 3.5 gives Small, and 1.5 or less, including zero, gives Stealthy.
        /// </summary>
        public override GlobalVariables.ETargetVisualSizeClass GetTargetVisualSizeClass()
        {
            float len = this.fLength;
            if (len > 10.0)
                return GlobalVariables.ETargetVisualSizeClass.VLarge;
            else if (len > 5.0)
                return GlobalVariables.ETargetVisualSizeClass.Large;
            else if (len > 3.5)
                return GlobalVariables.ETargetVisualSizeClass.Medium;
            else if (len > 2.5)
                return GlobalVariables.ETargetVisualSizeClass.Small;
            else if (len > 1.5)
                return GlobalVariables.ETargetVisualSizeClass.VSmall;
            else
                return GlobalVariables.ETargetVisualSizeClass.Stealthy;
        }

        /// <summary>
        /// Factory for weapons loaded from the database. A DBID of 0 returns null, and so does any
        /// exception, after it has been logged, so callers must handle null. The post-load
        /// adjustments run after QueryWeapon so they see the loaded type, altitude and warheads.
        /// </summary>
        public static Weapon NewWeapon(ref Scenario theScen, int WeaponDBID, string theGUID = null)
        {
            try
            {
                if (WeaponDBID == 0)
                    return null;
                else
                {
                    Weapon.EWeaponType weapontype = DBFunctions.QueryWeaponType(WeaponDBID, theScen);
                    Weapon weapon = new Weapon(ref theScen, WeaponDBID);
                    weapon.mScenario = theScen;
                    weapon.bIsWeapon = true;
                    DBFunctions.QueryWeapon(theScen.DBConnection(), weapon, WeaponDBID, theScen, true);
                    // Example: an HGV loaded with a cruise altitude above sea level of 150000 is
                    // stored as 100000. HGVs at or below the cap, and all other types, keep their
                    // value.
                    if (weapon.IsHGV() && weapon.GetCruiseAltitude_ASL() > 100000.0f)
                        weapon.SetCruiseAltitude_ASL(100000.0f);
                    // RV weapons get a surface minimum range of 1, whatever the database held.
                    if (weapon.eWeaponType == Weapon.EWeaponType.RV)
                        weapon.fSurfaceRangeMin = 1f;
                    // Both tests depend on the data just loaded: the type or booster flag, and the
                    // first warhead's payload.
                    if (weapon.IsBallisticMissile() && weapon.CarriesRVOrHGV())
                        weapon.listASMode.Add(Weapon.EASMode.const_1);
                    // A null or empty GUID gets a freshly generated, lower-cased ID. Otherwise the
                    // given GUID is used exactly as passed.
                    if (string.IsNullOrEmpty(theGUID))
                        weapon.SetID(IDGenerator.Instance().Gen().ToLower());
                    else
                        weapon.SetID(theGUID);
                    return weapon;
                }
            }
            catch (Exception exception)
            {
                var e = exception;
                if (Debugger.IsAttached)
                    Debugger.Break();
                e.Data.Add("Error at 100902", "");
                GameGeneral.OutException(ref e);
                return null;
            }
        }

        /// <summary>
        /// Reachable from outside the class only through NewWeapon. Every collection starts empty,
        /// so GenID, CarriesRVOrHGV and the illuminator count in ComputeGuidance work before any
        /// database data arrives. The theGUID parameter is not used here; NewWeapon assigns the ID.
        /// </summary>
        private Weapon(ref Scenario theScen, int WeaponDBID, string theGUID = null) : base(ref theScen, null)
        {
            this.arrWarhead = new Warhead[0];
            this.hashIlluminatorIDs = new HashSet<int>();
            this.stWeaponCode = new Weapon.STWeaponCode();
            this.SetWeaponRecList(new ObservableList<WeaponRec>());
            this.listASMode = new List<Weapon.EASMode>();
            this.bool_31 = false;
            this.bool_32 = false;
            this.bIsWeapon = true;
            this.method_134();
        }

        /// <summary>
        /// Reads the field directly. These three decoy types are the same ones CanTargetAir
        /// rejects.
        /// </summary>
        public bool IsDecoy()
        {
            return this.eWeaponType == Weapon.EWeaponType.Decoy_Expendable || this.eWeaponType == Weapon.EWeaponType.Decoy_Towed || this.eWeaponType == Weapon.EWeaponType.Decoy_Vehicle;
        }

        /// <summary>
        /// Counts drop and ferry tanks only; BuddyStore is not included.
        /// </summary>
        public bool IsTank()
        {
            return this.eWeaponType == Weapon.EWeaponType.DropTank || this.eWeaponType == Weapon.EWeaponType.FerryTank;
        }

        /// <summary>
        /// Derives guidance from a fixed priority chain: decoy vehicle, then illuminate-at-launch,
        /// then illuminators present with no comm devices, no terminal illumination and a radar,
        /// then terminal illumination, then weapons with neither radar nor active sonar, then
        /// bearing-only launch, then plain active seekers. In most branches any comm device
        /// switches to the datalink variant. Example: a radar seeker, one comm device and no
        /// illumination or bearing-only flags reach the last branch and get Datalink_Plus_Active.
        /// </summary>
        public void ComputeGuidance()
        {
            if (this.GetWeaponType() == Weapon.EWeaponType.Decoy_Vehicle)
                this.mGuidance = Weapon.WeaponGuidanceType.Inertial;
            else if (this.stWeaponCode.bIlluminateAtLaunch)
            {
                // With illuminate-at-launch, only the first sensor's type matters. Laser spot
                // trackers and semi-active sensors both give SemiActive, and a radar gives
                // SemiActive_Plus_Active. Without any sensor, comm devices select TVM and their
                // absence selects BeamRiding.
                if (this.arrSensor.Length != 0)
                {
                    switch (this.arrSensor[0].eSensorType)
                    {
                        case ComponentSensor.Sensor_Type.LaserSpotTracker:
                            this.mGuidance = Weapon.WeaponGuidanceType.SemiActive;
                            break;
                        case ComponentSensor.Sensor_Type.SemiActive:
                            this.mGuidance = Weapon.WeaponGuidanceType.SemiActive;
                            break;
                        case ComponentSensor.Sensor_Type.Radar:
                            this.mGuidance = Weapon.WeaponGuidanceType.SemiActive_Plus_Active;
                            break;
                    }
                }
                else if (this.GetCommDeviceArr().Count<ComponentCommDevice>() > 0)
                    this.mGuidance = Weapon.WeaponGuidanceType.TVM;
                else
                    this.mGuidance = Weapon.WeaponGuidanceType.BeamRiding;
            }
            else if (this.hashIlluminatorIDs.Count > 0 && this.GetCommDeviceArr().Count<ComponentCommDevice>() == 0 && !this.stWeaponCode.bTerminalIllumination && this.HasRadar())
                this.mGuidance = Weapon.WeaponGuidanceType.TimesharedSemiActive_Plus_Active;
            else if (this.stWeaponCode.bTerminalIllumination)
            {
                // Terminal illumination without comm devices: an infrared seeker gives Passive
                // unless a bearing-only, INS, INS/GPS or TERCOM flag is set, which gives
                // Inertial_Plus_Passive. Without infrared the result is Inertial_Plus_SemiActive.
                // Any comm device gives Datalink_Plus_SemiActive instead.
                if (this.GetCommDeviceArr().Count<ComponentCommDevice>() == 0)
                {
                    if (this.HasInfrared())
                    {
                        if (!this.stWeaponCode.bBearingOnlyLaunch && !this.stWeaponCode.bWeaponINSNavigation && (!this.stWeaponCode.bWeaponINSGPSNavigation && !this.stWeaponCode.bWeaponTERCOMNavigation))
                            this.mGuidance = Weapon.WeaponGuidanceType.Passive;
                        else
                            this.mGuidance = Weapon.WeaponGuidanceType.Inertial_Plus_Passive;
                    }
                    else
                        this.mGuidance = Weapon.WeaponGuidanceType.Inertial_Plus_SemiActive;
                }
                else
                    this.mGuidance = Weapon.WeaponGuidanceType.Datalink_Plus_SemiActive;
            }
            else if (!this.HasRadar() && !this.HasActiveSonar())
            {
                // No radar and no active sonar. Passive sensors give Passive,
                // Inertial_Plus_Passive or DataLink_Plus_Passive depending on the navigation flags
                // and comm devices, and with comm devices both flag states give
                // DataLink_Plus_Passive. Without a passive sensor, comm devices mean
                // CommandGuided_Datalinked and otherwise the result is plain Inertial.
                if (this.HasPassiveSensor())
                {
                    if (!this.stWeaponCode.bBearingOnlyLaunch && !this.stWeaponCode.bWeaponINSNavigation && (!this.stWeaponCode.bWeaponINSGPSNavigation && !this.stWeaponCode.bWeaponTERCOMNavigation))
                    {
                        if (this.GetCommDeviceArr().Count<ComponentCommDevice>() == 0)
                            this.mGuidance = Weapon.WeaponGuidanceType.Passive;
                        else
                            this.mGuidance = Weapon.WeaponGuidanceType.DataLink_Plus_Passive;
                    }
                    else if (this.GetCommDeviceArr().Count<ComponentCommDevice>() == 0)
                        this.mGuidance = Weapon.WeaponGuidanceType.Inertial_Plus_Passive;
                    else
                        this.mGuidance = Weapon.WeaponGuidanceType.DataLink_Plus_Passive;
                }
                else if (this.GetCommDeviceArr().Count<ComponentCommDevice>() > 0)
                    this.mGuidance = Weapon.WeaponGuidanceType.CommandGuided_Datalinked;
                else
                    this.mGuidance = Weapon.WeaponGuidanceType.Inertial;
            }
            else if (this.stWeaponCode.bBearingOnlyLaunch)
            {
                // Bearing-only launch with an active seeker: Inertial_Plus_Active without comm
                // devices, Datalink_Plus_Active with them.
                if (this.GetCommDeviceArr().Count<ComponentCommDevice>() == 0)
                    this.mGuidance = Weapon.WeaponGuidanceType.Inertial_Plus_Active;
                else
                    this.mGuidance = Weapon.WeaponGuidanceType.Datalink_Plus_Active;
            }
            else if (this.GetCommDeviceArr().Count<ComponentCommDevice>() == 0)
                this.mGuidance = Weapon.WeaponGuidanceType.Active;
            else
                this.mGuidance = Weapon.WeaponGuidanceType.Datalink_Plus_Active;
        }

        public override float GetCurrentAltitude(bool DoSanityCheck = false)
        {
            return base.GetCurrentAltitude(DoSanityCheck);
        }

        /// <summary>
        /// Builds the guidance display label. A first pass picks a mid-course label from the
        /// highest-priority navigation or attack flag and sets b. The switch on GetGuidance then
        /// either replaces str, discarding that label, or appends to it in the Passive, Active and
        /// datalink cases. strAdd collects a backup-seeker suffix that some cases append at the
        /// end.
        /// </summary>
        public string GuidanceStr()
        {
            string str = "";
            string strAdd = "";
            bool b = false;
            // Only the first matching flag in this chain is kept. For example, INS navigation wins
            // even when an all-aspect flag is also set.
            if (this.stWeaponCode.bWeaponINSNavigation)
            {
                str = "惯导";
                b = true;
            }
            else if (this.stWeaponCode.bWeaponINSGPSNavigation)
            {
                str = "GPS惯导";
                b = true;
            }
            else if (this.stWeaponCode.bWeaponTERCOMNavigation)
            {
                str = "地形匹配";
                b = true;
            }
            else if (this.stWeaponCode.bAntiAirRearAspect)
            {
                str = "后向攻击";
                b = true;
            }
            else if (this.stWeaponCode.bAntiAirSternChase)
            {
                str = "尾追攻击";
                b = true;
            }
            else if (this.stWeaponCode.bAntiAirAllAspect)
            {
                str = "全向攻击";
                b = true;
            }
            else if (this.stWeaponCode.bAntiAirDogfight)
            {
                str = "全向大离轴攻击";
                b = true;
            }
            else if (this.stWeaponCode.bTorpedoPatternRunning)
            {
                str = "预置航迹";
                b = true;
            }
            else if (this.stWeaponCode.bTorpedoStraightRunningTimeDetonation)
            {
                str = "直航定时引爆";
                b = true;
            }
            else if (this.stWeaponCode.bTorpedoStraightRunning)
            {
                str = "直航";
                b = true;
            }
            else if (this.stWeaponCode.bTorpedoWakeHoming)
            {
                str = "尾流自导";
                b = true;
            }
            // GetGuidance computes and caches guidance on its first use, so building a label can
            // fill the guidance cache as a side effect.
            switch (this.GetGuidance())
            {
                case Weapon.WeaponGuidanceType.SemiActive:
                    str = "半主动";
                    // Each illuminator ID is looked up in the database. The first radar match
                    // returns with the radar suffix, and the first laser designator returns with
                    // the laser suffix. With no match the bare label is returned, and with no
                    // illuminators at all the switch breaks and returns the same bare label.
                    if (this.hashIlluminatorIDs.Count > 0)
                    {
                        foreach (int num in this.hashIlluminatorIDs)
                        {
                            var cDB = this.mScenario.DBConnection();
                            ComponentSensor componentSensor = DBFunctions.QuerySensor(num, ref cDB);
                            if (componentSensor.eSensorType == ComponentSensor.Sensor_Type.Radar)
                                return str + "雷达制导(SARH)";
                            if (componentSensor.eSensorType == ComponentSensor.Sensor_Type.LaserDesignator)
                                return str + "激光制导(SALH)";
                        }
                        return str;
                    }
                    break;
                case Weapon.WeaponGuidanceType.Inertial_Plus_SemiActive:
                    str = "惯性中程制导与半主动";
                    // Same lookup as the SemiActive case, but the loop only breaks instead of
                    // returning, so the terminal-guidance suffix is always appended.
                    if (this.hashIlluminatorIDs.Count > 0)
                    {
                        foreach (int num in this.hashIlluminatorIDs)
                        {
                            var cDB = this.mScenario.DBConnection();
                            ComponentSensor componentSensor = DBFunctions.QuerySensor(num, ref cDB);
                            if (componentSensor.eSensorType == ComponentSensor.Sensor_Type.Radar)
                            {
                                str += "雷达制导(SARH)";
                                break;
                            }
                            if (componentSensor.eSensorType == ComponentSensor.Sensor_Type.LaserDesignator)
                            {
                                str += "激光制导(SALH)";
                                break;
                            }
                        }
                    }
                    str += "末端制导";
                    break;
                case Weapon.WeaponGuidanceType.Datalink_Plus_SemiActive:
                    str = "数据链中程制导与半主动";
                    if (this.hashIlluminatorIDs.Count > 0)
                    {
                        foreach (int num in this.hashIlluminatorIDs)
                        {
                            var cDB = this.mScenario.DBConnection();
                            ComponentSensor componentSensor = DBFunctions.QuerySensor(num, ref cDB);
                            if (componentSensor.eSensorType == ComponentSensor.Sensor_Type.Radar)
                            {
                                str += "雷达制导(SARH)";
                                break;
                            }
                            if (componentSensor.eSensorType == ComponentSensor.Sensor_Type.LaserDesignator)
                            {
                                str += "激光制导(SALH)";
                                break;
                            }
                        }
                    }
                    // strAdd keeps the last infrared or visual sensor found in the array, so a
                    // later visual sensor replaces an earlier infrared suffix.
                    if (this.arrSensor.Length != 0)
                    {
                        foreach (ComponentSensor componentSensor in this.arrSensor)
                        {
                            if (componentSensor.eSensorType == ComponentSensor.Sensor_Type.Infrared)
                                strAdd = "使用红外备份导引头";
                            else if (componentSensor.eSensorType == ComponentSensor.Sensor_Type.Visual)
                                strAdd = "使用光电备份导引头";
                        }
                    }
                    str = str + "末端制导" + strAdd;
                    break;
                case Weapon.WeaponGuidanceType.Passive:
                    // For Passive and Active, b decides both whether the mid-course label from the
                    // first pass stays as a prefix and whether the terminal suffix is added.
                    if (b)
                        str += "中程制导与";
                    str += "被动";
                    if (this.arrSensor.Length != 0)
                    {
                        // Only the first sensor that is infrared, visual or ESM contributes a
                        // suffix, and each of the three types has its own wording.
                        foreach (ComponentSensor componentSensor in this.arrSensor)
                        {
                            if (componentSensor.eSensorType == ComponentSensor.Sensor_Type.Infrared)
                            {
                                str += "红外";
                                break;
                            }
                            if (componentSensor.eSensorType == ComponentSensor.Sensor_Type.Visual)
                            {
                                str += "光电";
                                break;
                            }
                            if (componentSensor.eSensorType == ComponentSensor.Sensor_Type.ESM)
                            {
                                str += "雷达制导";
                                break;
                            }
                        }
                    }
                    if (b)
                    {
                        str += " 末端制导";
                        break;
                    }
                    break;
                case Weapon.WeaponGuidanceType.Inertial_Plus_Passive:
                    str = "惯性中程制导与被动";
                    if (this.arrSensor.Length != 0)
                    {
                        foreach (ComponentSensor componentSensor in this.arrSensor)
                        {
                            if (componentSensor.eSensorType == ComponentSensor.Sensor_Type.Infrared)
                            {
                                str += "红外";
                                break;
                            }
                            if (componentSensor.eSensorType == ComponentSensor.Sensor_Type.Visual)
                            {
                                str += "光电";
                                break;
                            }
                            if (componentSensor.eSensorType == ComponentSensor.Sensor_Type.ESM)
                            {
                                str += "雷达制导(ARM)";
                                break;
                            }
                        }
                    }
                    str += " 末端制导";
                    break;
                case Weapon.WeaponGuidanceType.DataLink_Plus_Passive:
                    // The mid-course wording depends on the weapon type. Guided weapons and
                    // torpedoes get different text, and any other type gets none, leaving only the
                    // seeker and terminal suffixes.
                    if (b)
                        str += "和";
                    if (GetWeaponType() == Weapon.EWeaponType.GuidedWeapon)
                        str += "Datalink (DL/INS) 中程制导与被动";
                    else if (GetWeaponType() == Weapon.EWeaponType.Torpedo)
                        str += "线导中程制导与被动";
                    if (this.arrSensor.Length != 0)
                    {
                        foreach (ComponentSensor componentSensor in this.arrSensor)
                        {
                            if (componentSensor.eSensorType == ComponentSensor.Sensor_Type.Radar)
                            {
                                str += "雷达制导(ARH)";
                                break;
                            }
                        }
                    }
                    str += " 末端制导";
                    break;
                case Weapon.WeaponGuidanceType.Active:
                    if (b)
                        str += " 中程制导与";
                    str += "主动";
                    if (this.arrSensor.Length != 0)
                    {
                        foreach (ComponentSensor componentSensor in this.arrSensor)
                        {
                            if (componentSensor.eSensorType == ComponentSensor.Sensor_Type.Radar)
                            {
                                str += "雷达制导(ARH)";
                                break;
                            }
                        }
                    }
                    if (b)
                    {
                        str += " 末端制导";
                        break;
                    }
                    break;
                case Weapon.WeaponGuidanceType.Datalink_Plus_Active:
                    if (b)
                        str += "和";
                    if (GetWeaponType() == Weapon.EWeaponType.GuidedWeapon)
                        str += "Datalink (DL/INS) 中程制导与主动";
                    else if (GetWeaponType() == Weapon.EWeaponType.Torpedo)
                        str += "Wire-Guidance 中程制导与主动";
                    if (this.arrSensor.Length != 0)
                    {
                        // This loop does not break, so each radar sensor appends the radar suffix,
                        // and strAdd ends with the last infrared or visual sensor found.
                        foreach (ComponentSensor componentSensor in this.arrSensor)
                        {
                            if (componentSensor.eSensorType == ComponentSensor.Sensor_Type.Radar)
                                str += "雷达制导(ARH)";
                            else if (componentSensor.eSensorType == ComponentSensor.Sensor_Type.Infrared)
                                strAdd = "使用红外备份导引头";
                            else if (componentSensor.eSensorType == ComponentSensor.Sensor_Type.Visual)
                                strAdd = "使用光电备份导引头";
                        }
                    }
                    str = str + " 末端制导" + strAdd;
                    break;
                case Weapon.WeaponGuidanceType.Inertial_Plus_Active:
                    str = "惯性(INS)中程制导与主动";
                    if (this.arrSensor.Length != 0)
                    {
                        foreach (ComponentSensor componentSensor in this.arrSensor)
                        {
                            // The anti-radar backup suffix is used only when an ESM sensor is
                            // present and the weapon can target radars.
                            if (componentSensor.eSensorType == ComponentSensor.Sensor_Type.Radar)
                                str += "雷达制导(ARH)";
                            else if (componentSensor.eSensorType == ComponentSensor.Sensor_Type.Infrared)
                                strAdd = "使用红外备份导引头";
                            else if (componentSensor.eSensorType == ComponentSensor.Sensor_Type.Visual)
                                strAdd = "使用光电备份导引头";
                            else if (componentSensor.eSensorType == ComponentSensor.Sensor_Type.ESM && this.cWeaponTarget.bRadar)
                                strAdd = "使用反雷达备份导引头";
                        }
                    }
                    str = str + " 末端制导" + strAdd;
                    break;
                case Weapon.WeaponGuidanceType.CommandGuided_Datalinked:
                    // These guidance types have fixed labels that ignore sensors, flags and the
                    // first-pass label.
                    str = "数据链指挥引导";
                    break;
                case Weapon.WeaponGuidanceType.TVM:
                    str = "导弹跟踪";
                    break;
                case Weapon.WeaponGuidanceType.BeamRiding:
                    str = "光束扫描";
                    break;
                case Weapon.WeaponGuidanceType.Inertial:
                    str = "惯性制导";
                    break;
                case Weapon.WeaponGuidanceType.SemiActive_Plus_Active:
                    str = "半主动(SARH)中程制导与主动";
                    if (this.arrSensor.Length != 0)
                    {
                        foreach (ComponentSensor componentSensor in this.arrSensor)
                        {
                            if (componentSensor.eSensorType == ComponentSensor.Sensor_Type.Radar)
                            {
                                str += "雷达制导(ARH)";
                                break;
                            }
                        }
                    }
                    str += " 末端制导";
                    break;
                case Weapon.WeaponGuidanceType.TimesharedSemiActive_Plus_Active:
                    // The timeshared and plain SARH-plus-active cases both append the suffix of
                    // the first radar seeker found, then the terminal suffix.
                    str = "分时半主动(TSARH)中程制导与主动";
                    if (this.arrSensor.Length != 0)
                    {
                        foreach (ComponentSensor componentSensor in this.arrSensor)
                        {
                            if (componentSensor.eSensorType == ComponentSensor.Sensor_Type.Radar)
                            {
                                str += "雷达制导(ARH)";
                                break;
                            }
                        }
                    }
                    str += " 末端制导";
                    break;
            }
            return str;
        }

        public delegate void Delegate55(Scenario theScen, Weapon theWeapon, Unit theTarget, bool DirectHit);

        public enum EASMode : int
        {
            const_0,
            const_1,
        }

        /// <summary>
        /// Values are grouped by thousands and stored as short. method_155 compares raw values, so
        /// renumbering members changes its result. None is 1001, so default(EWeaponType), which is
        /// 0, matches no member.
        /// </summary>
        public enum EWeaponType : short
        {
            None = 1001,
            GuidedWeapon = 2001,
            Rocket = 2002,
            IronBomb = 2003,
            Gun = 2004,
            Decoy_Expendable = 2005,
            Decoy_Towed = 2006,
            Decoy_Vehicle = 2007,
            TrainingRound = 2008,
            Dispenser = 2009,
            ContactBomb_Suicide = 2010,
            ContactBomb_Sabotage = 2011,
            GuidedProjectile = 2012,
            SensorPod = 3001,
            DropTank = 3002,
            BuddyStore = 3003,
            FerryTank = 3004,
            Torpedo = 4001,
            DepthCharge = 4002,
            Sonobuoy = 4003,
            BottomMine = 4004,
            MooredMine = 4005,
            FloatingMine = 4006,
            MovingMine = 4007,
            RisingMine = 4008,
            DriftingMine = 4009,
            DummyMine = 4011,
            HeliTowedPackage = 4101,
            BallisticMissile = 5000,
            RV = 5001,
            Laser = 6001,
            HGV = 8001,
            Cargo = 9001,
            Troops = 9002,
            Paratroops = 9003,
        }

        public enum ESearchPatternType : byte
        {
            const_0,
            const_1,
            const_2,
        }

        public enum Enum128 : byte
        {
            const_0,
            const_1,
            const_2,
            const_3,
            const_4,
        }

        /// <summary>
        /// A value type of independent flags. Copying the struct copies every flag, so a change
        /// made through a local copy never reaches stWeaponCode unless it is written back.
        /// </summary>
        public struct STWeaponCode
        {
            public bool bIlluminateAtLaunch;
            public bool bTerminalIllumination;
            public bool bSupportsBuddyIllumination;
            public bool bHomeOnJam;
            public bool bAntiAirSternChase;
            public bool bAntiAirRearAspect;
            public bool bAntiAirAllAspect;
            public bool bAntiAirDogfight;
            public bool bNoDivingTargetMod;
            public bool bCapableVSSeaskimmer;
            public bool bARMTargetMemory;
            public bool bARMLoiterCapability;
            public bool bSearchPattern;
            public bool bDriveThroughLogic;
            public bool bBearingOnlyLaunch;
            public bool bBallisticMissileRocketBooster;
            public bool bTerrainFollowingCEC;
            public bool bCounterRocketArty;
            public bool bTerrainFollowing;
            public bool bLockOnAfterLaunch;
            public bool bPodTerrainAvoidance;
            public bool bPodTerrainFollowing;
            public bool bPodDayOnlyNavigation;
            public bool bPodDayOnlyNavigationAttack;
            public bool bPodNightNavigation;
            public bool bPodNightNavigationAttack;
            public bool bPodReconDayOnly;
            public bool bPodReconNightCapable;
            public bool bWeaponINSNavigation;
            public bool bWeaponINSGPSNavigation;
            public bool bWeaponTERCOMNavigation;
            public bool bWeaponPreBriefedTargetOnly;
            public bool bWeaponHasImagingSeeker;
            public bool bMineContactFuze;
            public bool bMineMagneticFuze;
            public bool bMineMagneticFuzeTotalField;
            public bool bMinePassiveAcousticFuzeBroad;
            public bool bMinePassiveAcousticFuzeNarrow;
            public bool bMinePressureFuze;
            public bool bMineSeismicFuze;
            public bool bMineDelayCounter;
            public bool bMineArmingDelay;
            public bool bMineTargetDiscrimination;
            public bool bMineRemoteControlled;
            public bool bWarheadSingleReEntry;
            public bool bWarheadMultipleReEntry;
            public bool bWarheadMultipleIndependent;
            public bool bCapableVSMobileLandUnit;
            public bool bIsRetardedMunition;
            public bool bTorpedoStraightRunning;
            public bool bTorpedoWakeHoming;
            public bool bTorpedoStraightRunningTimeDetonation;
            public bool bTorpedoPatternRunning;
            public bool bLevelCruiseFlight;
            public bool bTerminalManeuverPopUp;
            public bool bTerminalManeuverZigZag;
            public bool bTerminalManeuverRandom;
            public bool bReAttackCapability;
            public Weapon.STWeaponCode.EAttitudeControl eAttitudeControl;

            public enum EAttitudeControl : int
            {
                const_0,
                eAerodynamicOnly,
                eNonAerodynamicOnly,
                eCombined,
            }
        }

        /// <summary>
        /// Stored as a byte. The value 3 is not assigned, so the numbers are not contiguous.
        /// </summary>
        public enum WeaponGuidanceType : byte
        {
            SemiActive = 0,
            Inertial_Plus_SemiActive = 1,
            Datalink_Plus_SemiActive = 2,
            Passive = 4,
            Inertial_Plus_Passive = 5,
            DataLink_Plus_Passive = 6,
            Active = 7,
            Datalink_Plus_Active = 8,
            Inertial_Plus_Active = 9,
            CommandGuided_Datalinked = 10,
            TVM = 11,
            BeamRiding = 12,
            Inertial = 13,
            SemiActive_Plus_Active = 14,
            TimesharedSemiActive_Plus_Active = 15,
        }
    }
}
