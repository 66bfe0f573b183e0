/*
 * Holds the movement state of the ActiveUnit given to the constructor: climb rate, a cached top
 * speed, reserve and joker fuel, and a throttle preset. It answers speed and altitude questions
 * from that unit's engine list. GetMaxSpeed scans every altitude band of every engine once and
 * caches the highest band speed in nMaxSpeed, which later calls return. GetAltBand picks the band
 * of the first engine that covers an altitude, or else falls back to the top or bottom band and
 * can move the unit into it. Both methods log any exception through GameGeneral.OutException,
 * break into an attached debugger, and return 0 or null.
 */
using System;
using System.Diagnostics;
using System.Linq;
using Microsoft.VisualBasic;

namespace JalriVo
{
    public class ActiveUnit_Kinematics
    {
        public enum ESADC : short
        {
            Noatall = 0,
            Always = 1
        }

        public enum UnitThrottlePreset : byte
        {
            FullStop,
            Loiter,
            Cruise,
            Full,
            Flank,
            None
        }

        protected ActiveUnit mActiveUnit;

        protected float fClimbRate;

        protected float fAMV;

        protected float mfKinematics_Range;

        /// <summary>
        /// Null means the top speed has not been computed yet; nothing in this class resets it
        /// after it is set, so the first successful result is reused.
        /// </summary>
        protected int? nMaxSpeed = default;

        protected float fReserveFuel;

        protected float mfJokerPercentFuel;

        public ESADC eSADC;

        public bool bNoCav;

        protected UnitThrottlePreset eUnitThrottlePreset;

        public virtual void SetClimbRate(bool LimitByTrueAirspeed = true, float value = 0f)
        {
            fClimbRate = value;
        }

        public virtual float GetClimbRate()
        {
            return fClimbRate;
        }

        /// <summary>
        /// The base versions of these three range queries return 0.
        /// </summary>
        public virtual float CanAdjustAngleRange()
        {
            return 0f;
        }

        public virtual float CanAdjustPitchRange2()
        {
            return 0f;
        }

        public virtual float CanAdjustPitchRange()
        {
            return 0f;
        }

        /// <summary>
        /// Reserve and joker fuel start at 0 and the throttle preset at None; the unit reference is
        /// kept for all later engine and altitude lookups.
        /// </summary>
        public ActiveUnit_Kinematics(ref ActiveUnit activeUnit)
        {
            fReserveFuel = 0f;
            mfJokerPercentFuel = 0f;
            eUnitThrottlePreset = UnitThrottlePreset.None;
            mActiveUnit = activeUnit;
        }

        public virtual int GetMaxSpeed()
        {
            try
            {
                if (!nMaxSpeed.HasValue)
                {
                    // An empty engine list returns 0 without filling the cache, so this check runs
                    // again on the next call.
                    if (mActiveUnit.GetEngineList().Count == 0)
                    {
                        return 0;
                    }
                    // The set keeps only distinct band speeds before taking the maximum. For
                    // example, speeds 400, 550 and 550 become {400, 550}, giving 550. Engines with
                    // no bands leave the set empty, and 0 is cached.
                    var speeds = new System.Collections.Generic.HashSet<int>();
                    foreach (ComponentEngine engine in mActiveUnit.GetEngineList())
                    {
                        var altBands = engine.AltBands;
                        foreach (AltBand altBand in altBands)
                        {
                            speeds.Add(altBand.GetMaxSpeed());
                        }
                    }
                    if (speeds.Count == 0)
                    {
                        nMaxSpeed = 0;
                    }
                    else
                    {
                        nMaxSpeed = speeds.Max();
                    }
                }
                return (int)nMaxSpeed;
            }
            catch (Exception ex)
            {
                Exception e = ex;
                e.Data.Add("Error at 100186", "");
                GameGeneral.OutException(ref e);
                if (Debugger.IsAttached)
                {
                    Debugger.Break();
                }
                return 0;
            }
        }

        public virtual AltBand GetAltBand(float altitude, bool adjustAltitude)
        {
            try
            {
                AltBand result = default;
                // Torpedoes and ships ignore altitude and use the first band of the first engine.
                // A ship with no bands gets null.
                if (mActiveUnit.bWeaponTorpedo)
                {
                    return mActiveUnit.GetEngineList()[0].AltBands[0];
                }
                if (mActiveUnit.bIsShip)
                {
                    return (mActiveUnit.GetEngineList()[0].AltBands.Length == 0) ? null : mActiveUnit.GetEngineList()[0].AltBands[0];
                }
                var bands = mActiveUnit.GetEngineList()[0].AltBands;
                int num = bands.Length - 1;
                // A band matches when altitude ≤ fAltitudeMax and altitude + 1 ≥ fAltitudeMin,
                // which allows 1 unit below the band floor. The last match in array order wins.
                // With bands [0,1000] and [1000,5000], an altitude of 1000 or 999.5 matches both
                // and returns [1000,5000].
                for (int i = 0; i <= num; i++)
                {
                    AltBand band = bands[i];
                    if (band.fAltitudeMax >= altitude && (altitude + 1f > band.fAltitudeMin || altitude + 1f == band.fAltitudeMin))
                    {
                        result = band;
                    }
                }
                // If no band matched, aircraft take the band with the highest ceiling and other
                // units take the band with the lowest floor. With adjustAltitude, the unit's
                // current altitude is then set to that ceiling or floor. An empty band array
                // leaves the result null.
                if (Information.IsNothing(result))
                {
                    if (mActiveUnit.bIsAircraft)
                    {
                        result = bands.OrderByDescending((AltBand x) => x.fAltitudeMax).ElementAtOrDefault(0);
                        if (adjustAltitude)
                        {
                            mActiveUnit.SetCurrentAltitude(false, result.fAltitudeMax);
                        }
                    }
                    else
                    {
                        result = bands.OrderBy((AltBand x) => x.fAltitudeMin).ElementAtOrDefault(0);
                        if (adjustAltitude)
                        {
                            mActiveUnit.SetCurrentAltitude(true, result.fAltitudeMin);
                        }
                    }
                }
                return result;
            }
            catch (Exception ex)
            {
                Exception e = ex;
                e.Data.Add("Error at 100194", "");
                GameGeneral.OutException(ref e);
                if (Debugger.IsAttached)
                {
                    Debugger.Break();
                }
                return null;
            }
        }
    }
}
