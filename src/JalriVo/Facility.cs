using System;
using System.Collections.Generic;

using System.Data.OleDb;
using System.Diagnostics;
using System.Runtime.CompilerServices;

using Microsoft.VisualBasic.CompilerServices;
using Microsoft.VisualBasic;
using System.Linq;

namespace JalriVo
{
    /// <summary>
    /// A facility is always a carrier. Its three cargo limits come from its area, with a floor of
    /// 1000.
    /// </summary>
    public sealed class Facility : BELREREX.Carrier, BELREREX.InterfaceCargo
    {
        public enum EMobileUnitCategory : short
        {
            None,
            Infantry,
            Armor,
            Artillery,
            MissileArtillery,
            AAA,
            SAM,
            Engineer,
            Supply,
            Surveillance,
            Scout,
            MechanizedInfantry
        }
        /// <summary>
        /// Members are grouped by thousands, and each group starts at x001. A member without a
        /// value takes the previous value plus one, so inserting a member inside a group shifts
        /// every later member of that group.
        /// </summary>
        public enum EFacilityCategory : short
        {
            None = 0x3e9,
            Runway=2001,
            RunwayGrade_Taxiway,
            RunwayAccessPoint,

            Building_Surface = 0xbb9,
            Building_Reveted,                   
            Building_Bunker,
            Building_Underground,
            Structure_Open,
            Structure_Reveted,                  
            Underwater = 0xfa1,
            Mobile_Vehicle = 0x1389,
            Mobile_Personnel,
            AerostatMooring = 0x1771,
            AirBase = 9001
        }

        public GlobalVariables.EArmorRating eArmorRating;
        public Facility.EFacilityCategory eFacilityCategory;
        public int eFacilityType;
        public float fWidth;
        public double fArea;
        public int nMastHeight;
        public int nMissileDefense;
        public bool bMountsAreAimpoints;
        public int nRadius;
        public ComponentCIC Cic;
        public ComponentCargo Cargo;

        public override float Area()
        {
            return (float)this.fArea;
        }

        public override bool IsCarrier()
        {
            return true;
        }

        public override GlobalVariables.EActiveUnitType GetActiveUnitType()
        {
            return GlobalVariables.EActiveUnitType.Facility;
        }

        private ComponentCommDevice[] CopyCommDeviceArr()
        {
            // The copy is a separate array, so appending to it leaves arrCommDevice as it was.
            ComponentCommDevice[] componentCommDevice_ = new ComponentCommDevice[this.arrCommDevice.Length];
            if (this.arrCommDevice.Length != 0)
            {
                Array.Copy(this.arrCommDevice, componentCommDevice_, this.arrCommDevice.Length);
            }
            return componentCommDevice_;
        }

        /// <summary>
        /// With bMountsAreAimpoints set, the result is the facility's own devices followed by those
        /// of every operational mount; mounts in any other state add nothing. The copy is made only
        /// once a mount device is found, so with none the field's own array is returned rather than
        /// a copy. On an exception the value reached so far is returned, which may be null.
        /// </summary>
        public override ComponentCommDevice[] GetCommDeviceArr()
        {
            ComponentCommDevice[] arrCommDevice_ = null;
            try
            {
                if (this.bMountsAreAimpoints)
                {
                    ComponentCommDevice[] _ComponentCommDevice = null;
                    List<ComponentMount>.Enumerator enumerator = GetMountList().GetEnumerator();
                    while (enumerator.MoveNext())
                    {
                        ComponentMount componentMount_ = enumerator.Current;
                        if (componentMount_.ComponentStatus() == PlatformComponent.EComponentStatus.Operational)
                        {
                            foreach (ComponentCommDevice componentCommDevice in componentMount_.arrCommDevice)
                            {
                                if (Information.IsNothing(_ComponentCommDevice))
                                {
                                    _ComponentCommDevice = this.CopyCommDeviceArr();
                                }
                                BELREREX.ArrayOperate.AddComponentCommDevice(ref _ComponentCommDevice, componentCommDevice);
                            }
                        }
                    }
                    if (!Information.IsNothing(_ComponentCommDevice))
                    {
                        arrCommDevice_ = _ComponentCommDevice;
                    }
                    else
                    {
                        arrCommDevice_ = base.arrCommDevice;
                    }
                }
                else
                {
                    arrCommDevice_ = base.GetCommDeviceArr();
                }
                return arrCommDevice_;
            }
            catch (Exception ex)
            {
                Exception exception_ = ex;
                exception_.Data.Add("Error at 100542", "");
                GameGeneral.OutException(ref exception_);
                if (Debugger.IsAttached) Debugger.Break();
            }
            return arrCommDevice_;
        }

        public override int MastHeight()
        {
            return this.nMastHeight;
        }

        /// <summary>
        /// Only surface buildings take their height from size, for example 600 damage points give
        /// Medium and so 20. Underground and all other fixed categories report 0, personnel 2 and
        /// vehicles 4.
        /// </summary>
        public override int Height()
        {
            Facility.EFacilityCategory efacilityCategory_ = this.eFacilityCategory;
            int _returnValue;
            if (efacilityCategory_ == Facility.EFacilityCategory.Building_Underground)
            {
                _returnValue = 0;
            }
            else if (efacilityCategory_ == Facility.EFacilityCategory.Building_Surface)
            {
                switch (GetTargetVisualSizeClass())
                {
                    case GlobalVariables.ETargetVisualSizeClass.Stealthy:
                        _returnValue = 1;
                        return _returnValue;
                    case GlobalVariables.ETargetVisualSizeClass.VSmall:
                        _returnValue = 4;
                        return _returnValue;
                    case GlobalVariables.ETargetVisualSizeClass.Small:
                        _returnValue = 6;
                        return _returnValue;
                    case GlobalVariables.ETargetVisualSizeClass.Medium:
                        _returnValue = 20;
                        return _returnValue;
                    case GlobalVariables.ETargetVisualSizeClass.Large:
                        _returnValue = 30;
                        return _returnValue;
                    case GlobalVariables.ETargetVisualSizeClass.VLarge:
                        _returnValue = 40;
                        return _returnValue;
                }
                // A size class not listed above gives 0.
                _returnValue = 0;
            }
            else if (efacilityCategory_ == Facility.EFacilityCategory.Mobile_Personnel)
            {
                _returnValue = 2;
            }
            else if (efacilityCategory_ == Facility.EFacilityCategory.Mobile_Vehicle)
            {
                _returnValue = 4;
            }
            else
            {
                _returnValue = 0;
            }
            return _returnValue;
        }

        public bool IsNonAirFacility()
        {
            Facility.EFacilityCategory efacilityCategory_ = this.eFacilityCategory;
            bool _returnValue = efacilityCategory_ == Facility.EFacilityCategory.Mobile_Vehicle || efacilityCategory_ == Facility.EFacilityCategory.Mobile_Personnel;
            return _returnValue;
        }

        /// <summary>
        /// The thresholds are strict: exactly 5000 points is Large, not VLarge, and 30 or less,
        /// including zero, is Stealthy.
        /// </summary>
        public override GlobalVariables.ETargetVisualSizeClass GetTargetVisualSizeClass()
        {
            float fDamagePoints = GetDamagePoints(false, null);
            GlobalVariables.ETargetVisualSizeClass _returnValue;
            if (fDamagePoints > 5000f)
            {
                _returnValue = GlobalVariables.ETargetVisualSizeClass.VLarge;
            }
            else if (fDamagePoints > 1000f)
            {
                _returnValue = GlobalVariables.ETargetVisualSizeClass.Large;
            }
            else if (fDamagePoints > 500f)
            {
                _returnValue = GlobalVariables.ETargetVisualSizeClass.Medium;
            }
            else if (fDamagePoints > 150f)
            {
                _returnValue = GlobalVariables.ETargetVisualSizeClass.Small;
            }
            else if (fDamagePoints > 30f)
            {
                _returnValue = GlobalVariables.ETargetVisualSizeClass.VSmall;
            }
            else
            {
                _returnValue = GlobalVariables.ETargetVisualSizeClass.Stealthy;
            }
            return _returnValue;
        }

        public Facility(ref Scenario theScen, string theGUID = null) : base(ref theScen, theGUID)
        {
            // Both components are created here, so Cic and Cargo are set once construction ends.
            // bIsFacility is set before method_134 runs.
            this.Cic = new ComponentCIC(this, "BELREREX Post");
            this.Cargo = new ComponentCargo(this);
            this.bIsFacility = true;
            this.method_134();
        }

        /// <summary>
        /// All three cargo limits share one rule, the area with a floor of 1000: an area of 250
        /// gives 1000, and 4000 gives 4000. The double is narrowed to float.
        /// </summary>
        public float Cargo_Crew()
        {
            return (float)Math.Max(1000.0, (double)this.fArea);
        }

        public float Cargo_Area()
        {
            return (float)Math.Max(1000.0, (double)this.fArea);
        }

        public float Cargo_Mass()
        {
            return (float)Math.Max(1000.0, (double)this.fArea);
        }
        /// <summary>
        /// The cargo type does not depend on area.
        /// </summary>
        public CargoType GetCargoType()
        {
            return CargoType.VLargeCargo;
        }
    }
}
