/*
 * Represents a facility unit that acts both as a carrier of other units and as cargo. Its size and
 * shape come from its own fields: Height uses the facility category and, for surface buildings, a
 * visual size class derived from damage points. The three cargo measures are fArea with a floor of
 * 1000. GetCommDeviceArr adds the comm devices of operational mounts to the facility's own, but
 * only when the mounts are aimpoints. The constructor first builds the CIC and cargo components
 * and marks the unit as a facility, then calls method_134.
 */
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
    public sealed class Facility : BELREREX.Carrier, BELREREX.InterfaceCargo
    {
        /// <summary>
        /// Values run from 0 for None up to 11 for MechanizedInfantry, so stored values depend on
        /// this member order.
        /// </summary>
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
        /// Members without a value continue from the one before. RunwayGrade_Taxiway is 2002 and
        /// RunwayAccessPoint is 2003. Building_Reveted through Structure_Reveted are 3002 to 3006,
        /// and Mobile_Personnel is 5002.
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
        /// <summary>
        /// Chooses the branch in Height and decides IsNonAirFacility.
        /// </summary>
        public Facility.EFacilityCategory eFacilityCategory;
        public int eFacilityType;
        public float fWidth;
        /// <summary>
        /// Stored as a double. Area narrows it to float, and each cargo measure raises it to at
        /// least 1000.
        /// </summary>
        public double fArea;
        public int nMastHeight;
        public int nMissileDefense;
        /// <summary>
        /// When true, GetCommDeviceArr includes the comm devices of operational mounts. When false,
        /// it defers to the base implementation.
        /// </summary>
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
            ComponentCommDevice[] commDevices = new ComponentCommDevice[this.arrCommDevice.Length];
            if (this.arrCommDevice.Length != 0)
            {
                Array.Copy(this.arrCommDevice, commDevices, this.arrCommDevice.Length);
            }
            return commDevices;
        }

        /// <summary>
        /// If any operational mount has a device, the result is a new array: a copy of the
        /// facility's own devices followed by the mounts' devices. If none does, the result is the
        /// facility's own arrCommDevice instance. If an exception occurs before the result is
        /// assigned, it is logged and null is returned.
        /// </summary>
        public override ComponentCommDevice[] GetCommDeviceArr()
        {
            ComponentCommDevice[] commDevices = null;
            try
            {
                if (this.bMountsAreAimpoints)
                {
                    ComponentCommDevice[] mountCommDevices = null;
                    List<ComponentMount>.Enumerator enumerator = GetMountList().GetEnumerator();
                    while (enumerator.MoveNext())
                    {
                        ComponentMount componentMount = enumerator.Current;
                        if (componentMount.ComponentStatus() == PlatformComponent.EComponentStatus.Operational)
                        {
                            foreach (ComponentCommDevice componentCommDevice in componentMount.arrCommDevice)
                            {
                                // The copy is made only when the first mount device is found. A
                                // facility whose mounts contribute nothing therefore allocates no
                                // array.
                                if (Information.IsNothing(mountCommDevices))
                                {
                                    mountCommDevices = this.CopyCommDeviceArr();
                                }
                                // The array is passed by ref, so the call may replace it with a
                                // longer one. Each pass of the loop uses the latest instance.
                                BELREREX.ArrayOperate.AddComponentCommDevice(ref mountCommDevices, componentCommDevice);
                            }
                        }
                    }
                    if (!Information.IsNothing(mountCommDevices))
                    {
                        commDevices = mountCommDevices;
                    }
                    else
                    {
                        // This returns the shared array rather than a copy, so changes a caller
                        // makes to it also change the facility.
                        commDevices = base.arrCommDevice;
                    }
                }
                else
                {
                    commDevices = base.GetCommDeviceArr();
                }
                return commDevices;
            }
            catch (Exception ex)
            {
                Exception exception_ = ex;
                exception_.Data.Add("Error at 100542", "");
                GameGeneral.OutException(ref exception_);
                if (Debugger.IsAttached) Debugger.Break();
            }
            return commDevices;
        }

        public override int MastHeight()
        {
            return this.nMastHeight;
        }

        /// <summary>
        /// Underground buildings are 0 and personnel are 2. Vehicles are 4. Other categories are 0,
        /// except surface buildings. For a surface building, damage points of 600 give Medium and a
        /// height of 20. A size class not covered by the switch falls through to 0.
        /// </summary>
        public override int Height()
        {
            int nHeight;
            if (this.eFacilityCategory == Facility.EFacilityCategory.Building_Underground)
            {
                nHeight = 0;
            }
            else if (this.eFacilityCategory == Facility.EFacilityCategory.Building_Surface)
            {
                switch (GetTargetVisualSizeClass())
                {
                    case GlobalVariables.ETargetVisualSizeClass.Stealthy:
                        return 1;
                    case GlobalVariables.ETargetVisualSizeClass.VSmall:
                        return 4;
                    case GlobalVariables.ETargetVisualSizeClass.Small:
                        return 6;
                    case GlobalVariables.ETargetVisualSizeClass.Medium:
                        return 20;
                    case GlobalVariables.ETargetVisualSizeClass.Large:
                        return 30;
                    case GlobalVariables.ETargetVisualSizeClass.VLarge:
                        return 40;
                }
                nHeight = 0;
            }
            else if (this.eFacilityCategory == Facility.EFacilityCategory.Mobile_Personnel)
            {
                nHeight = 2;
            }
            else if (this.eFacilityCategory == Facility.EFacilityCategory.Mobile_Vehicle)
            {
                nHeight = 4;
            }
            else
            {
                nHeight = 0;
            }
            return nHeight;
        }

        public bool IsNonAirFacility()
        {
            // True only for the two mobile categories. Every other category, including None, gives
            // false.
            return this.eFacilityCategory == Facility.EFacilityCategory.Mobile_Vehicle || this.eFacilityCategory == Facility.EFacilityCategory.Mobile_Personnel;
        }

        /// <summary>
        /// Each comparison is strict, so a value exactly on a bound falls into the lower class. For
        /// example, 5000 gives Large, 151 gives Small and 30 gives Stealthy.
        /// </summary>
        public override GlobalVariables.ETargetVisualSizeClass GetTargetVisualSizeClass()
        {
            float fDamagePoints = GetDamagePoints(false, null);
            GlobalVariables.ETargetVisualSizeClass eSizeClass;
            if (fDamagePoints > 5000f)
            {
                eSizeClass = GlobalVariables.ETargetVisualSizeClass.VLarge;
            }
            else if (fDamagePoints > 1000f)
            {
                eSizeClass = GlobalVariables.ETargetVisualSizeClass.Large;
            }
            else if (fDamagePoints > 500f)
            {
                eSizeClass = GlobalVariables.ETargetVisualSizeClass.Medium;
            }
            else if (fDamagePoints > 150f)
            {
                eSizeClass = GlobalVariables.ETargetVisualSizeClass.Small;
            }
            else if (fDamagePoints > 30f)
            {
                eSizeClass = GlobalVariables.ETargetVisualSizeClass.VSmall;
            }
            else
            {
                eSizeClass = GlobalVariables.ETargetVisualSizeClass.Stealthy;
            }
            return eSizeClass;
        }

        public Facility(ref Scenario theScen, string theGUID = null) : base(ref theScen, theGUID)
        {
            // Cic and Cargo are created here, before method_134 runs, so both are already set when
            // it starts.
            this.Cic = new ComponentCIC(this, "BELREREX Post");
            this.Cargo = new ComponentCargo(this);
            this.bIsFacility = true;
            this.method_134();
        }

        /// <summary>
        /// Cargo_Crew, Cargo_Area and Cargo_Mass all return the same number. An fArea of 250 gives
        /// 1000, and an fArea of 4000 gives 4000.
        /// </summary>
        public float Cargo_Crew()
        {
            return (float)Math.Max(1000.0, this.fArea);
        }

        public float Cargo_Area()
        {
            return (float)Math.Max(1000.0, this.fArea);
        }

        public float Cargo_Mass()
        {
            return (float)Math.Max(1000.0, this.fArea);
        }
        public CargoType GetCargoType()
        {
            return CargoType.VLargeCargo;
        }
    }
}
