/*
 * Models an aircraft. Platform data is kept as public fields: role, category, refuelling gear,
 * armor, fuel thresholds and visibility ratings. Cargo answers come from the assigned Loadout, and
 * fuel figures are summed over the records from GetFuelRecArr. A visual size class is derived from
 * length. The constructor marks the unit as an aircraft and attaches an Aircraft_AirOps built
 * around the same instance. WinchesterShotgunDescription turns a return-to-base condition code
 * into display text, using a database lookup for codes it does not list.
 */
using Microsoft.Data.Sqlite;
using System;
using System.Diagnostics;
using BELREREX;
using JalriVo.DAL;

namespace JalriVo
{
    public sealed class Aircraft : Carrier, InterfaceCargo, Interface6
    {
        public enum EAircraftType : int
        {
            None = 1001,
            Fighter = 2001,
            Multirole = 2002,
            ASAT = 2101,
            AirborneLaserPlatform = 2102,
            Attack = 3001,
            WildWeasel = 3002,
            Bomber = 3101,

            /// <summary>
            /// 近距空中支援飞机（机型如A-10）
            /// </summary>
            CAS = 3401,
            OECM = 4001,
            AEW = 4002,

            /// <summary>
            /// 空中指挥控制机
            /// </summary>
            AirborneCP = 4003,
            SAR = 4101,
            MCM = 4201,
            ASW = 6001,
            MPA = 6002,
            ForwardObserver = 7001,
            AreaSurveillance = 7002,
            Recon = 7003,
            ELINT = 7004,
            SIGINT = 7005,
            Transport = 7101,

            /// <summary>
            /// 运输货机
            /// </summary>
            Cargo = 7201,
            Commercial = 7301,
            Civilian = 7302,
            Utility = 7401,
            Utility_Naval = 7402,
            Tanker = 8001,
            Trainer = 8101,
            TargetTowing = 8102,
            TargetDrone = 8103,
            UAV = 8201,
            UCAV = 8202,
            AirShip = 8901,
            Aerostat = 8902,
            IMGSAT = 9001,
            RORSAT = 9002,
            EORSAT = 9003
        }

        /// <summary>
        /// Unnumbered members continue from 2001: eFixedWingCarrier is 2002, eHelicopter 2003,
        /// eTiltrotor 2004, const_5 2005, eAirship 2006, eSeaplane 2007 and eAmphibian 2008.
        /// IsAirship compares against 2006.
        /// </summary>
        public enum ECategory : short
        {
            eNone = 1001,
            eFixedWing = 2001,
            eFixedWingCarrier,
            eHelicopter,
            eTiltrotor,
            const_5,
            eAirship,
            eSeaplane,
            eAmphibian
        }

        /// <summary>
        /// None is 0; every other member has an explicit code in the 9101–9199 range.
        /// </summary>
        public enum EFuselageStructure : int
        {
            None,
            const_1 = 9101,
            const_2 = 9102,
            const_3 = 9103,
            const_4 = 9104,
            const_5 = 9111,
            const_6 = 9112,
            const_7 = 9113,
            const_8 = 9114,
            const_9 = 9121,
            const_10 = 9122,
            const_11 = 9123,
            const_12 = 9124,
            const_13 = 9185,
            const_14 = 9186,
            const_15 = 9191,
            const_16 = 9192,
            const_17 = 9199
        }

        public enum EBombsight : byte
        {
            eBasic,
            eBallisticComputing,
            eAdvancedComputing,
            eAdvancedNavigation
        }

        /// <summary>
        /// The three eVisibility fields below start at VisA (1), not Vis0.
        /// </summary>
        public enum EVisibility : int
        {
            Vis0 = 0,
            VisA = 1,
            VisB = 2,
            VisC = 3
        }

        public bool bSupermanouverability;

        public bool bHIFRCapable;

        public bool bNightNavigation;

        public bool bFlyByWire;

        public bool bBlipEnhance;

        public bool bNightNavigationAttack;

        public bool bProbeRefuelling;

        public bool bBoomRefuelling;

        public bool bCenterlineDrogue;

        public bool bWingDrogue;

        public bool bCenterlineBoom;

        public float fClimbRate;

        public float fAgility;

        public EAircraftType eAircraftType;

        public ECategory eCategory;

        public EFuselageStructure eFuselageStructure;

        public int nTotalEndurance;

        public float fAbnTime;

        public float fWidth;

        public float fHeight;

        internal float fFuelOffloadRate;

        public float float_30rrr;

        public float float_31www = 45f;

        public GlobalVariables.EArmorRating eCockpitArmor = GlobalVariables.EArmorRating.None;

        public GlobalVariables.EArmorRating eFuselageArmor = GlobalVariables.EArmorRating.None;

        public GlobalVariables.EArmorRating eEngineArmor = GlobalVariables.EArmorRating.None;

        private bool bTerrainAvoidance;

        private bool bTerrainFollowingDB;

        public bool bHelmetMountedSightDisplay;

        public GlobalVariables.EAircraftSizeClass eAircraftSizeClass;

        public GlobalVariables.ERunwayLengthCode eRunwayLengthCode;

        public EBombsight eBombsight;

        public float fFuelDistance;

        public ActiveUnit activeUnit_0;

        /// <summary>
        /// Bingo and joker fuel start at 0 until assigned.
        /// </summary>
        public float fBingoFuel = 0f;

        public float fJokerFuel = 0f;

        public EVisibility eVisibility0 = EVisibility.VisA;

        public EVisibility eVisibility1 = EVisibility.VisA;

        public EVisibility eVisibility2 = EVisibility.VisA;

        /// <summary>
        /// Null until SetLoadout is called. GetCargoType checks for null and reports NoCargo, but
        /// Cargo_Mass, Cargo_Crew and Cargo_Area read through the loadout directly, so they need
        /// one to be set.
        /// </summary>
        private Loadout mLoadout;

        public CargoType GetCargoType()
        {
            return (GetLoadout() == null) ? CargoType.NoCargo : GetLoadout().eCargoType;
        }

        public float Cargo_Mass()
        {
            return GetLoadout().fCargo_Mass;
        }

        public float Cargo_Crew()
        {
            return GetLoadout().fCargo_Crew;
        }

        public float Cargo_Area()
        {
            return GetLoadout().fCargo_Area;
        }

        /// <summary>
        /// Known codes map straight to fixed Chinese texts. For several codes the wording depends
        /// on loadoutRole: (uint)(loadoutRole - 2001) &lt;= 6 accepts exactly roles 2001–2007 in
        /// one comparison, because roles below 2001 wrap to huge unsigned values. Role 2004 gives 3
        /// (true), 2000 wraps (false) and 2008 gives 7 (false). Texts for that range speak of
        /// beyond-visual-range and within-visual-range weapons and air-to-air guns; the others
        /// speak of stand-off and strike weapons.
        /// </summary>
        public static string WinchesterShotgunDescription(int loadoutID, int winchesterShotgun, Loadout.ELoadoutRole loadoutRole, Scenario scenario)
        {
            switch (winchesterShotgun)
            {
                case 2002:
                    return (uint)(loadoutRole - 2001) <= 6u ? "弹药用尽：当任务相关武器消耗完毕后返回基地。允许使用空对空航炮伺机攻击。" : "弹药用尽：当任务相关武器消耗完毕后返回基地。立即脱离战斗。";
                case 2001:
                    return "弹药用尽：当任务相关武器消耗完毕后返回基地。立即脱离战斗。";
                case 4002:
                    return "武器消耗：消耗25%的相关武器后返回基地。允许伺机攻击，包括空对空航炮。";
                case 4001:
                    return "武器消耗：消耗25%的相关武器后返回基地。立即脱离战斗。";
                case 3001:
                    return (uint)(loadoutRole - 2001) <= 6u ? "武器消耗：所有超视距武器消耗完毕后返回基地。立即脱离战斗。" : "武器消耗：所有防区外武器消耗完毕后返回基地。立即脱离战斗。";
                case 3002:
                    if ((uint)(loadoutRole - 2001) <= 6u)
                    {
                        return "武器消耗：所有超视距武器消耗完毕后返回基地。使用视距内武器伺机攻击容易打的目标。不用空对空航炮。";
                    }
                    return "武器消耗：所有防区外武器消耗完毕后返回基地。使用空袭武器伺机攻击容易打的目标。";
                case 3003:
                    if ((uint)(loadoutRole - 2001) <= 6u)
                    {
                        return "武器消耗：所有超视距武器消耗完毕后返回基地。使用视距内武器和空对空航炮伺机攻击容易打的目标。";
                    }
                    return "武器消耗：所有防区外武器消耗完毕后返回基地。使用空袭武器伺机攻击容易打的目标。";
                case 4012:
                    return "武器消耗：消耗50%相关武器后返回基地。允许伺机攻击，包括空对空航炮。";
                case 4011:
                    return "武器消耗：消耗50%相关武器后返回基地。立即脱离战斗。";
                case 5001:
                    return (uint)(loadoutRole - 2001) <= 6u ? "武器消耗：使用超视距武器交战一次后返回基地。立即脱离战斗。" : "武器消耗：使用防区外武器交战一次后返回基地。立即脱离战斗。";
                case 5002:
                    if ((uint)(loadoutRole - 2001) <= 6u)
                    {
                        return "武器消耗：使用超视距武器交战一次后返回基地。使用视距内武器轻松瞄准机会目标。不用空对空航炮。";
                    }
                    return "武器消耗：使用防区外武器交战一次后返回基地。使用空袭武器伺机攻击容易打的目标。";
                case 5003:
                    if ((uint)(loadoutRole - 2001) <= 6u)
                    {
                        return "武器消耗：使用超视距武器交战一次后返回基地。使用视距内武器和空对空航炮伺机攻击容易打的目标。";
                    }
                    return "武器消耗：使用防区外武器交战一次后返回基地。使用空袭武器伺机攻击容易打的目标。";
                case 5005:
                    if ((uint)(loadoutRole - 2001) <= 6u)
                    {
                        return "武器消耗：使用超视距和视距内武器交战一次后返回基地。不用空对空航炮。";
                    }
                    return "武器消耗：使用防区外武器和打击武器交战一次后返回基地。";
                case 5006:
                    if ((uint)(loadoutRole - 2001) <= 6u)
                    {
                        return "武器消耗：使用超视距和视距内武器交战一次后返回基地。允许使用空对空航炮对临机出现的目标进行攻击。";
                    }
                    return "武器消耗：使用防区外武器和打击武器交战一次后返回基地。";
                case 5011:
                    return (uint)(loadoutRole - 2001) <= 6u ? "武器消耗：使用视距内交战一次后返回基地。立即脱离战斗。" : "武器消耗：使用空袭武器交战一次后返回基地。立即脱离战斗。";
                case 5012:
                    return (uint)(loadoutRole - 2001) <= 6u ? "武器消耗：使用视距内武器交战一次后返回基地。允许使用空对空航炮伺机攻击。" : "武器消耗：使用空袭武器交战一次后返回基地。";
                case 4022:
                    return "武器消耗：消耗75%的相关武器后返回基地。允许伺机攻击，包括空对空航炮。";
                case 4021:
                    return "武器消耗：消耗75%的相关武器后返回基地。立即脱离战斗。";
                // Any code not listed above is looked up through the scenario's database
                // connection, using loadoutID and role, and that result is returned unchanged.
                default:
                    {
                        SqliteConnection sqliteConnection = scenario.DBConnection();
                        return DBFunctions.QueryEnumLoadoutWinchesterShotgunDescription(loadoutID, winchesterShotgun, ref sqliteConnection, scenario, true, loadoutRole);
                    }
            }
        }

        /// <summary>
        /// Footprint is length times width, ignoring height; for example 20 × 15 gives 300.
        /// </summary>
        public override float Area()
        {
            return fLength * fWidth;
        }

        public override GlobalVariables.EActiveUnitType GetActiveUnitType()
        {
            return GlobalVariables.EActiveUnitType.Aircraft;
        }

        public override int GetMaxRisingMineRange(bool value)
        {
            return 0;
        }

        public bool IsAirship()
        {
            return eCategory == ECategory.eAirship;
        }

        public override void SetLongitude(bool? _HintIsOperating = default, double value = 0.0)
        {
            fLongitude = value;
        }

        /// <summary>
        /// Every threshold is a strict greater-than, so a boundary length falls into the smaller
        /// class. Exactly 40 gives Large, 30 gives Medium, 25 gives Small and 10 gives VSmall, and
        /// 5 or less gives Stealthy. A length of 12 gives Small.
        /// </summary>
        public override GlobalVariables.ETargetVisualSizeClass GetTargetVisualSizeClass()
        {
            float num = fLength;
            if (num > 40f)
            {
                return GlobalVariables.ETargetVisualSizeClass.VLarge;
            }
            if (num > 30f)
            {
                return GlobalVariables.ETargetVisualSizeClass.Large;
            }
            if (num > 25f)
            {
                return GlobalVariables.ETargetVisualSizeClass.Medium;
            }
            if (num > 10f)
            {
                return GlobalVariables.ETargetVisualSizeClass.Small;
            }
            return (num > 5f) ? GlobalVariables.ETargetVisualSizeClass.VSmall : GlobalVariables.ETargetVisualSizeClass.Stealthy;
        }

        /// <summary>
        /// 天然最大油量
        /// </summary>
        public override int MaxFuelQuantity()
        {
            try
            {
                // Sums the integer capacity of each fuel record; an empty record array gives 0.
                int num = 0;
                foreach (FuelRec fuelRec in GetFuelRecArr())
                {
                    num += fuelRec.nMaxQuantity;
                }
                return num;
            }
            catch (Exception ex)
            {
                Exception e = ex;
                e.Data.Add("Error at 100362", "");
                GameGeneral.OutException(ref e);
                if (Debugger.IsAttached)
                {
                    Debugger.Break();
                }
                return 0;
            }
        }

        /// <summary>
        /// 天然当前油量
        /// </summary>
        public override int CurrentFuelQuantity()
        {
            try
            {
                int num = 0;
                foreach (FuelRec fuelRec in GetFuelRecArr())
                {
                    // Rounding happens after every addition, using Math.Round's default
                    // round-half-to-even. Two records holding 10.5 each give 10 and then 20, not
                    // the exact 21.
                    num = (int)Math.Round(num + fuelRec.fCurrentQuantity);
                }
                return num;
            }
            catch (Exception ex)
            {
                Exception e = ex;
                e.Data.Add("Error at 100363", "");
                GameGeneral.OutException(ref e);
                if (Debugger.IsAttached)
                {
                    Debugger.Break();
                }
                return 0;
            }
        }

        public void SetTerrainFollowingDB(bool value)
        {
            bTerrainFollowingDB = value;
        }

        public void SetTerrainAvoidance(bool value)
        {
            bTerrainAvoidance = value;
        }

        public Aircraft(ref Scenario theScen, string theGUID = null)
            : base(ref theScen, theGUID)
        {
            bIsAircraft = true;
            // A local is used because `this` cannot be passed by ref; the air-ops helper still
            // gets this same aircraft.
            ActiveUnit activeUnit = this;
            cAirOps = new Aircraft_AirOps(ref activeUnit);
        }

        /// <summary>
        /// Maps a value to a stepped figure: below 20 gives 100, 20–49 gives 200, 50–99 gives 400,
        /// 100–119 gives 800, 120–149 gives 1600, and 150 or more gives 3200. For example 75 gives
        /// 400, and negative values give 100.
        /// </summary>
        public static int smethod_12(int value)
        {
            if (value < 20)
            {
                return 100;
            }
            if (value < 50)
            {
                return 200;
            }
            if (value < 100)
            {
                return 400;
            }
            return (value < 120) ? 800 : ((value < 150) ? 1600 : 3200);
        }

        /// <summary>
        /// 天然还能再加多少油
        /// </summary>
        public override float MaxRefuelQuantity()
        {
            float result = 0f;
            try
            {
                // Adds up each record's free space (capacity minus current). A record holding more
                // than its capacity adds a negative amount. If an exception occurs, result is
                // still 0, because it is only assigned after the loop.
                float num = 0f;
                foreach (FuelRec fuelRec in GetFuelRecArr())
                {
                    num += (float)fuelRec.nMaxQuantity - fuelRec.fCurrentQuantity;
                }
                result = num;
                return result;
            }
            catch (Exception ex)
            {
                Exception e = ex;
                e.Data.Add("Error at 100369", "");
                GameGeneral.OutException(ref e);
                if (Debugger.IsAttached)
                {
                    Debugger.Break();
                }
                return result;
            }
        }

        public override bool IsCarrier()
        {
            return true;
        }

        public override float GetDamagePoints(bool ScenEditAction = false, Weapon theWeapon = null)
        {
            return base.GetDamagePoints(ScenEditAction, theWeapon);
        }

        /// <summary>
        /// Passing null is allowed and makes GetCargoType report NoCargo.
        /// </summary>
        public void SetLoadout(Loadout loadout)
        {
            mLoadout = loadout;
        }

        public Loadout GetLoadout()
        {
            return mLoadout;
        }
    }
}
