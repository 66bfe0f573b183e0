/*
 * Common base for scenario objects: an ID, a name, and a set of bool flags that the classification
 * methods read instead of testing types. IsGuidedWeapon, IsMissile and IsAirFacility cast this to
 * Weapon or Facility only when the matching flag is set, so each flag must agree with the runtime
 * type or the cast throws InvalidCastException. IsSatellite compares the exact runtime type, so a
 * subclass of Satellite returns false.
 */
using Easy.Common;

namespace JalriVo
{
    public class Base
    {
        public string sID;

        private string sName;

        public bool bActiveUnit;

        public bool bGroup;

        public bool bIsWeapon;

        public bool bIsAircraft;

        public bool bIsWater;

        public bool bIsSubmarine;

        public bool bIsShip;

        public bool bWeaponTorpedo;

        public bool bIsFacility;

        public bool bMission;

        public bool bWaypoint;

        public virtual string Name
        {
            get
            {
                return sName;
            }
            set
            {
                sName = value;
            }
        }

        public virtual void SetID(string id)
        {
            sID = id;
        }

        public virtual void GenID()
        {
            // The generated ID is stored in lower case.
            sID = IDGenerator.Instance().Gen().ToLower();
        }

        public bool IsGuidedWeapon()
        {
            if (bIsWeapon)
            {
                return ((Weapon)this).GetWeaponType() == Weapon.EWeaponType.GuidedWeapon;
            }
            return false;
        }

        public bool IsSatellite()
        {
            return GetType() == typeof(Satellite);
        }

        public virtual bool IsBallisticMissile()
        {
            return false;
        }

        public virtual bool IsMissile()
        {
            if (!bIsWeapon)
            {
                return false;
            }
            Weapon weapon = (Weapon)this;
            // The non-short-circuit | runs all four weapon checks on every call.
            return weapon.GetWeaponType() == Weapon.EWeaponType.GuidedWeapon | weapon.IsBallisticMissile() | weapon.IsRVOrHGV() | weapon.IsHGV();
        }

        public bool IsAirFacility()
        {
            if (bIsFacility)
            {
                return !((Facility)this).IsNonAirFacility();
            }
            return false;
        }
    }
}
