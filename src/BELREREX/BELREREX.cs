/*
 * Defines plain data holders and small helpers used by the simulation: a mission profile's flight
 * settings, a decibel value that converts to and from a linear ratio, weapon target flags loaded
 * from a SQLite connection, and server start-up. Carrier keeps a growing array of magazines and
 * can report each one added through a static callback. Weapon_Kinematics sets a weapon's pitch and
 * angle adjustment limits from its weapon type and whether it can target air. The interfaces
 * describe displacement, cargo and geographic position accessors.
 */
using System;
using System.Collections.Generic;
using Microsoft.Data.Sqlite;
using Microsoft.VisualBasic;
using JalriVo;
using JalriVo.DAL;

namespace BELREREX
{
    /// <summary>
    /// Public fields only, grouped by flight phase: form-up, cruise (ingress and egress), attack,
    /// station and reserve. Most altitudes have a matching terrain-following flag.
    /// </summary>
    public sealed class MissionProfile
    {
        public short DBID;

        public string msDescription;

        public int mnFormUpTime;

        public float mfFormUpAltitude;

        public float mfCruiseAltitudeIngress;

        public bool mbCruiseAltitudeIngressTerrainFollowing;

        public float mfCruiseAltitudeEgress;

        public bool mbCruiseAltitudeEgressTerrainFollowing;

        public ActiveUnit.EThrottle meCruiseThrottleSettingIngress;

        public ActiveUnit.EThrottle meCruiseThrottleSettingEgress;

        public bool mbCruiseOneWayOnly;

        public bool mbCruiseAtOptimumAltitude;

        public float mfAttackAltitudeIngress;

        public bool mbAttackAltitudeIngressTerrainFollowing;

        public float mfAttackAltitudeEgress;

        public bool mbAttackAltitudeEgressTerrainFollowing;

        public ActiveUnit.EThrottle meAttackThrottleSetting;

        public int mnAttackDistanceIngress;

        public int mnAttackDistanceEgress;

        public bool mbDropBombsAtMaxRange;

        public float mfStationAltitude;

        public bool mbStationAltitudeTerrainFollowing;

        public ActiveUnit.EThrottle meStationThrottleSetting;

        public int mnReservePercentage;

        public int mnReserveLoiterTime;

        public float mfReserveLoiterAltitude;
    }

    public sealed class SatelliteScan
    {
        public sealed class DecibelValue
        {
            /// <summary>
            /// Decibels and Reference keep their default of 0, so ToLinear on a new instance
            /// returns 10^0 = 1.
            /// </summary>
            public DecibelValue()
            {
                this.Mode = ScanMode.Level0;
                this.Accumulated = 0.0;
                this.Residual = 0.0;
            }

            /// <summary>
            /// Turns a power ratio in decibels into a linear factor as 10^(dB/10); for example, 20
            /// dB gives 100 and -3 dB gives about 0.5.
            /// </summary>
            public double ToLinear()
            {
                return Math.Pow(10.0, this.Decibels / 10.0);
            }

            /// <summary>
            /// Inverse of ToLinear: a linear value of 100 stores 20 dB. An input of 0 gives
            /// negative infinity, and a negative input gives NaN.
            /// </summary>
            public void SetFromLinear(double linear)
            {
                this.Decibels = 10.0 * Math.Log10(linear);
            }

            public float Reference;

            public double Decibels;

            public ScanMode Mode;

            public double Accumulated;

            public double Residual;
        }

        /// <summary>
        /// Eight levels; new DecibelValue instances start at Level0.
        /// </summary>
        public enum ScanMode
        {
            Level0,
            Level1,
            Level2,
            Level3,
            Level4,
            Level5,
            Level6,
            Level7
        }
    }

    public sealed class WeaponTarget
    {
        /// <summary>
        /// Private so that callers outside the class must build an instance from a code ID and a
        /// connection.
        /// </summary>
        private WeaponTarget()
        {
        }

        public WeaponTarget(int codeID, ref SqliteConnection connection)
        {
            // `this` cannot be passed by ref inside a class, so a local copy of the reference is
            // passed to the query with the code ID and connection.
            WeaponTarget weaponTarget = this;
            DBFunctions.QueryWeaponTargetsCodeID(ref weaponTarget, codeID, ref connection);
        }

        public bool bSurfaceVessel;

        public bool bSubmarine;

        public bool bAircraft;

        public bool bMissile;

        public bool bSatellite;

        public bool bRadar;

        public bool bRunway;

        public bool bLandStructureSoft;

        public bool bLandStructureHardened;

        public bool bTorpedo;

        public bool bMine;

        public bool bHelicopter;

        public bool bMobileTargetSoft;

        public bool bMobileTargetHardened;

        public bool bUnderwaterStructure;

        public bool bFixedSite;

        public bool bAirBase;

        public bool bCRAM;
    }

    public class BELREREXServer
    {
        public static void Init(string appPath)
        {
            // The app directory is assigned before GameGeneral.Init runs, so it is already set
            // during initialisation.
            GameGeneral.sAppDir = appPath;
            GameGeneral.Init();
        }

        /// <summary>
        /// Static, so one map of names to four-integer tuples is shared by every user of this
        /// class.
        /// </summary>
        public static Dictionary<string, Tuple<int, int, int, int>> CoordinatesByName = new Dictionary<string, Tuple<int, int, int, int>>();

        public static List<string> NameList = new List<string>();
    }

    public abstract class Carrier : ActiveUnit
    {
        public Carrier(ref Scenario theScen, string theGUID = null) : base(ref theScen, theGUID)
        {
            // Starts as an empty array rather than null, so AddMagazine always has an array to
            // extend.
            this.magazines = new ComponentMagazine[0];
        }

        public abstract float Area();

        /// <summary>
        /// Appends the magazine, records this unit as its owner, then passes both IDs to the
        /// new-magazine callback. The callback is skipped when none is set.
        /// </summary>
        public void AddMagazine(ComponentMagazine magazine)
        {
            ArrayOperate.AddMagazine(ref this.magazines, magazine);
            magazine.SetActiveUnit(this);
            if (Carrier.delegateNew != null)
            {
                Carrier.delegateNew(this.sID, magazine.sID);
            }
        }

        public int nCrew;

        public ComponentMagazine[] magazines;

        private static NewMagazineDelegate delegateNew = null;

        private static RemovedMagazineDelegate delegateRemoved = null;

        public delegate void NewMagazineDelegate(string UnitObjectID, string NewMagObjectID);

        public delegate void RemovedMagazineDelegate(string UnitObjectID, string RemovedMagObjectID);
    }

    public class Weapon_Kinematics : ActiveUnit_Kinematics
    {
        /// <summary>
        /// The four int-keyed tables are created empty in the constructor, so they are never null.
        /// </summary>
        private Dictionary<int, float> tableA;

        private Dictionary<int, float> tableB;

        private Dictionary<int, float> tableC;

        private Dictionary<int, float> tableD;

        private Weapon weapon;

        /// <summary>
        /// Casts mActiveUnit to Weapon on the first call and caches the result, so later calls skip
        /// the cast.
        /// </summary>
        protected Weapon GetWeapon()
        {
            if (Information.IsNothing(this.weapon))
            {
                this.weapon = (Weapon)this.mActiveUnit;
            }
            return this.weapon;
        }

        public Weapon_Kinematics(ref ActiveUnit activeUnit) : base(ref activeUnit)
        {
            this.tableA = new Dictionary<int, float>();
            this.tableB = new Dictionary<int, float>();
            this.tableC = new Dictionary<int, float>();
            this.tableD = new Dictionary<int, float>();
        }

        /// <summary>
        /// RV and BallisticMissile weapons are held to 2. Other weapons get 60 when CanTargetAir is
        /// true and 30 otherwise.
        /// </summary>
        public override float CanAdjustPitchRange()
        {
            if (this.GetWeapon().GetWeaponType() != Weapon.EWeaponType.RV && this.GetWeapon().GetWeaponType() != Weapon.EWeaponType.BallisticMissile)
            {
                if (((Weapon)this.mActiveUnit).CanTargetAir())
                {
                    return 60f;
                }
                return 30f;
            }
            return 2f;
        }

        /// <summary>
        /// Follows the same rules and returns the same values as CanAdjustPitchRange; for example,
        /// a cruise weapon that cannot target air gets 30 and a ballistic missile gets 2.
        /// </summary>
        public override float CanAdjustPitchRange2()
        {
            if (this.GetWeapon().GetWeaponType() != Weapon.EWeaponType.RV && this.GetWeapon().GetWeaponType() != Weapon.EWeaponType.BallisticMissile)
            {
                if (((Weapon)this.mActiveUnit).CanTargetAir())
                {
                    return 60f;
                }
                return 30f;
            }
            return 2f;
        }

        /// <summary>
        /// Fixed at 25 for every weapon, whatever its type.
        /// </summary>
        public override float CanAdjustAngleRange()
        {
            return 25f;
        }
    }

    public interface Interface6
    {
    }

    public interface IDisplacement
    {
        /// <summary>
        /// Three displacement levels (empty, standard, full), each exposed as a get and set pair.
        /// </summary>
        float GetDisplacementEmpty();

        void SetDisplacementEmpty(float value);

        float GetDisplacementStandard();

        void SetDisplacementStandard(float value);

        float GetDisplacementFull();

        void SetDisplacementFull(float value);

        bool IsAPSS();
    }
}

namespace JalriVo
{
    /// <summary>
    /// NoCargo is 0 and the other sizes are spaced 1000 apart.
    /// </summary>
    public enum CargoType
    {
        NoCargo,
        Personnel = 1000,
        SmallCargo = 2000,
        MediumCargo = 3000,
        LargeCargo = 4000,
        VLargeCargo = 5000
    }
}

namespace BELREREX
{
    public interface InterfaceCargo
    {
        float Cargo_Crew();

        float Cargo_Area();

        JalriVo.CargoType GetCargoType();

        float Cargo_Mass();
    }

    public interface InterfaceGeoPoint
    {
        double GetLongitude();

        void SetLongitude(double value);

        double GetLatitude();

        void SetLatitude(double value);

        float GetAltitude();

        void SetAltitude(float value);
    }
}
