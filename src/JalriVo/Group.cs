/*
 * Represents a group that acts as one unit through its member units, which are held in
 * dictActiveUnit under string keys. Position, altitude and heading go to the group lead when one
 * exists, and to the group's own base fields otherwise. GetGroupTypeEx derives the group type from
 * the members, and the result is cached in eGroupType. UpdateGroupLead recomputes that type and
 * then picks the lead from it. The air facility, dock, magazine and sensor getters gather their
 * arrays from the members. Their failures are logged through GameGeneral.OutException and replaced
 * by a fallback value.
 */
using Microsoft.VisualBasic.CompilerServices;
using System.Runtime.CompilerServices;
using Microsoft.VisualBasic;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Diagnostics;

namespace JalriVo
{
    public sealed class Group : ActiveUnit
    {
        /// <summary>
        /// Installation through NavalBase are 3 to 6. GetMagazineArr relies on that contiguous
        /// range.
        /// </summary>
        public enum EGroupType : byte
        {
            AirGroup,
            SurfaceGroup,
            SubGroup,
            Installation,
            MobileGroup,
            AirBase,
            NavalBase
        }

        /// <summary>
        /// Null means the type has not been computed yet. GetGroupType fills it on first use, and
        /// UpdateGroupLead overwrites it.
        /// </summary>
        private Group.EGroupType? eGroupType;

        /// <summary>
        /// A null value makes GetGroupLead run UpdateGroupLead on each call until a lead is found.
        /// </summary>
        private ActiveUnit cGroupLeadUnit;

        [AccessedThroughProperty("Units")]
        private ObservableDictionary<string, ActiveUnit> dictActiveUnit;

        /// <summary>
        /// Returns the live dictionary, so changes made through it affect the group directly.
        /// </summary>
        public ObservableDictionary<string, ActiveUnit> GetActiveUnitDict()
        {
            return this.dictActiveUnit;
        }

        public Group(ref Scenario theScen, string theGUID = null) : base(ref theScen, theGUID)
        {
            this.dictActiveUnit = new ObservableDictionary<string, ActiveUnit>();
            this.bGroup = true;
        }


        /// <summary>
        /// Asking for the lead may run UpdateGroupLead as a side effect. The hint is not passed on,
        /// and both branches pass default. The other position, altitude and heading accessors below
        /// follow the same pattern.
        /// </summary>
        public override double GetLongitude(bool? _HintIsOperating = default)
        {
            double result;
            if (Information.IsNothing(this.GetGroupLead()))
            {
                result = base.GetLongitude(default(bool?));
            }
            else
            {
                result = this.GetGroupLead().GetLongitude(default(bool?));
            }
            return result;
        }

        /// <summary>
        /// With a lead, the value moves the lead and the group's own base longitude is left
        /// unchanged.
        /// </summary>
        public override void SetLongitude(bool? _HintIsOperating = default, double value = 0)
        {
            ActiveUnit groupLead = this.GetGroupLead();
            if (!Information.IsNothing(groupLead))
            {
                groupLead.SetLongitude(default(bool?), value);
            }
            else
            {
                base.SetLongitude(default(bool?), value);
            }
        }

        public override double GetLatitude(bool? _HintIsOperating = default)
        {
            double result;
            if (Information.IsNothing(this.GetGroupLead()))
            {
                result = base.GetLatitude(default(bool?));
            }
            else
            {
                result = this.GetGroupLead().GetLatitude(default(bool?));
            }
            return result;
        }

        public override void SetLatitude(bool? _HintIsOperating = default, double value = 0)
        {
            ActiveUnit groupLead = this.GetGroupLead();
            if (!Information.IsNothing(groupLead))
            {
                groupLead.SetLatitude(default(bool?), value);
            }
            else
            {
                base.SetLatitude(default(bool?), value);
            }
        }

        /// <summary>
        /// DoSanityCheck is not passed on; both branches pass false.
        /// </summary>
        public override float GetCurrentAltitude(bool DoSanityCheck = false)
        {
            float result;
            if (Information.IsNothing(this.GetGroupLead()))
            {
                result = base.GetCurrentAltitude(false);
            }
            else
            {
                result = this.GetGroupLead().GetCurrentAltitude(false);
            }
            return result;
        }

        public override void SetCurrentAltitude(bool DoSanityCheck = false, float value = 0)
        {
            ActiveUnit groupLead = this.GetGroupLead();
            if (!Information.IsNothing(groupLead))
            {
                groupLead.SetCurrentAltitude(false, value);
            }
            else
            {
                base.SetCurrentAltitude(false, value);
            }
        }

        public override float GetCurrentHeading()
        {
            float result;
            if (Information.IsNothing(this.GetGroupLead()))
            {
                result = base.GetCurrentHeading();
            }
            else
            {
                result = this.GetGroupLead().GetCurrentHeading();
            }
            return result;
        }

        public override void SetCurrentHeading(float heading)
        {
            ActiveUnit groupLead = this.GetGroupLead();
            if (!Information.IsNothing(groupLead))
            {
                groupLead.SetCurrentHeading(heading);
            }
            else
            {
                base.SetCurrentHeading(heading);
            }
        }

        public bool HasAirFacilityUnit()
        {
            // The values are copied to a list before the loop, and null members are skipped. The
            // method returns true at the first member whose IsAirFacility is true.
            List<ActiveUnit> list = Enumerable.ToList<ActiveUnit>(this.GetActiveUnitDict().Values);
            foreach (ActiveUnit activeUnit_ in list)
            {
                if (!Information.IsNothing(activeUnit_) && activeUnit_.IsAirFacility())
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// True when a member is an air facility and also has an air facility component whose type
        /// is const_1. Members whose array is null are skipped.
        /// </summary>
        private bool HasAirBaseUnit()
        {
            foreach (ActiveUnit actUnit in this.GetActiveUnitDict().Values)
            {
                if (!Information.IsNothing(actUnit.GetAirFacilityArr()))
                {
                    ComponentAirFacility[] airFacilityArr = actUnit.GetAirFacilityArr();
                    foreach (ComponentAirFacility componentAirFacility_ in airFacilityArr)
                    {
                        if (componentAirFacility_.GetFacilityType() == ComponentAirFacility.EFacilityType.const_1 && actUnit.IsAirFacility())
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Both conditions must hold for the same member: it is an air facility, and it has at
        /// least one dock facility.
        /// </summary>
        private bool HasDockFacilityUnit()
        {
            foreach (ActiveUnit actUnit in this.GetActiveUnitDict().Values)
            {
                if (!Information.IsNothing(actUnit.GetDockFacilityArr())
                    && (actUnit.IsAirFacility() && actUnit.GetDockFacilityArr().Length != 0))
                {                   
                    return true;
                }
            }
            
            return false;
        }

        /// <summary>
        /// After the first call, the cached type is returned even if members are added or removed.
        /// Only UpdateGroupLead recomputes it.
        /// </summary>
        public Group.EGroupType GetGroupType()
        {
            Group.EGroupType eGroupType_;
            if (this.eGroupType != null)
            {
                eGroupType_ = this.eGroupType.Value;
            }
            else
            {
                this.eGroupType = new Group.EGroupType?(this.GetGroupTypeEx());
                eGroupType_ = this.eGroupType.Value;
            }

            return eGroupType_;
        }

        public ActiveUnit GetGroupLead()
        {
            if (Information.IsNothing(this.cGroupLeadUnit))
            {
                this.UpdateGroupLead();
            }
            return this.cGroupLeadUnit;
        }

        /// <summary>
        /// Uses two passes: the first sizes the result and the second fills it. For example,
        /// members holding 2 and 3 facilities give an array of 5, with the first member's entries
        /// at indexes 0 and 1. If any member returns null, the exception is logged and an empty
        /// array is returned.
        /// </summary>
        public override ComponentAirFacility[] GetAirFacilityArr()
        {
            try
            {
                int num = 0;
                foreach (ActiveUnit activeUnit in this.GetActiveUnitDict().Values)
                {
                    num += activeUnit.GetAirFacilityArr().Length;
                }

                ComponentAirFacility[] airFacilities = new ComponentAirFacility[num];
                num = 0;
                foreach (ActiveUnit activeUnit in this.GetActiveUnitDict().Values)
                {
                    ComponentAirFacility[] airFacilityArr = activeUnit.GetAirFacilityArr();
                    for (int i = 0; i < airFacilityArr.Length; i++)
                    {
                        airFacilities[num] = airFacilityArr[i];
                        num++;
                    }
                }
                return airFacilities;
            }
            catch (Exception ex)
            {
                Exception ex2 = ex;
                ex2.Data.Add("Error at 100592", "");
                GameGeneral.OutException(ref ex2);
                if (Debugger.IsAttached) Debugger.Break();


                return new ComponentAirFacility[0];

            }

        }


        /// <summary>
        /// Entries follow the dictionary's enumeration order. On failure the method returns an
        /// empty array, not null.
        /// </summary>
        public override ComponentDockFacility[] GetDockFacilityArr()
        {
            try
            {
                LinkedList<ComponentDockFacility> theDockList = new LinkedList<ComponentDockFacility>();
                foreach (ActiveUnit a in this.GetActiveUnitDict().Values)
                {
                    ComponentDockFacility[] dockFacilityArr = a.GetDockFacilityArr();
                    foreach (ComponentDockFacility d in dockFacilityArr)
                    {
                        theDockList.AddLast(d);
                    }
                }
                return theDockList.ToArray();
            }
            catch (Exception ex)
            {
                Exception ex2 = ex;
                ex2.Data.Add("Error at 100593", "");
                GameGeneral.OutException(ref ex2);
                if (Debugger.IsAttached) Debugger.Break();

                ComponentDockFacility[] _ComponentDockFacility = new ComponentDockFacility[0];
                return _ComponentDockFacility;

            }

        }

        /// <summary>
        /// Only Installation, MobileGroup, AirBase and NavalBase groups collect their members'
        /// magazines. Other types, and any failure, return null.
        /// </summary>
        public override ComponentMagazine[] GetMagazineArr()
        {
            try
            {
                Group.EGroupType currentGroupType = this.GetGroupType();
                if (currentGroupType >= Group.EGroupType.Installation && currentGroupType <= Group.EGroupType.NavalBase)
                {
                    List<ComponentMagazine> theList = new List<ComponentMagazine>();
                    // Each member is cast to BELREREX.Carrier. A member of another type throws, and
                    // the method then returns null.
                    foreach (BELREREX.Carrier u in this.GetActiveUnitDict().Values)
                    {
                        ComponentMagazine[] magazines = u.magazines;
                        foreach (ComponentMagazine m in magazines)
                        {
                            theList.Add(m);
                        }
                    }
                    return theList.ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                Exception ex2 = ex;
                ex2.Data.Add("Error at 100594", "");
                GameGeneral.OutException(ref ex2);
                if (Debugger.IsAttached) Debugger.Break();
                ComponentMagazine[] _ComponentMagazine = null;
                return _ComponentMagazine;

            }

        }

        /// <summary>
        /// The merge starts from an empty array, and null members or null sensor arrays are
        /// skipped. On failure the method returns whatever had been merged up to that point.
        /// </summary>
        public override ComponentSensor[] GetSensorArr()
        {
            ComponentSensor[] theArray = new ComponentSensor[0];
            try
            {
                foreach (ActiveUnit aU in this.GetActiveUnitDict().Values)
                {
                    if (!Information.IsNothing(aU))
                    {
                        ComponentSensor[] actHull = aU.GetSensorArrEx();
                        if (!Information.IsNothing(actHull))
                        {
                            theArray = BELREREX.ArrayOperate.MergeComponentSensor(ref theArray, ref actHull);
                        }
                    }
                }
                return theArray;
            }
            catch (Exception ex)
            {
                Exception ex2 = ex;
                ex2.Data.Add("Error at 100595", "");
                GameGeneral.OutException(ref ex2);
                if (Debugger.IsAttached) Debugger.Break();


                ComponentSensor[] _ComponentSensor = theArray;
                return _ComponentSensor;

            }

        }

        /// <summary>
        /// Checks run in a fixed order, and the first match wins. An empty group is AirGroup. Next
        /// come NavalBase, AirBase and Installation, then any ship for SurfaceGroup, then any
        /// submarine for SubGroup and any aircraft for AirGroup. Anything left is MobileGroup. For
        /// example, a group holding a ship and an aircraft is SurfaceGroup. A failure yields
        /// SurfaceGroup.
        /// </summary>
        private Group.EGroupType GetGroupTypeEx()
        {
            try
            {
                if (this.GetActiveUnitDict().Count == 0)
                {
                    return Group.EGroupType.AirGroup;
                }
                else if (this.HasAirFacilityUnit() && this.HasDockFacilityUnit()) //Naval Base unit
                {
                    return Group.EGroupType.NavalBase;
                }
                else if (this.HasAirBaseUnit())
                {
                    return Group.EGroupType.AirBase;
                }
                else if (this.HasAirFacilityUnit())
                {
                    return Group.EGroupType.Installation;
                }
                else
                {
                    // Each scan walks from the last index down to 0. A match breaks out of its
                    // while, which leads straight to the return placed after that loop. Running
                    // past index 0 moves on to the next scan. ElementAtOrDefault enumerates Values
                    // again for every index.
                    int i = this.GetActiveUnitDict().Count - 1;
                    while (true)
                    {
                        if (i >= 0)
                        {
                            ActiveUnit aU = Enumerable.ElementAtOrDefault(this.GetActiveUnitDict().Values, i);
                            if (!Information.IsNothing(aU))
                            {
                                if (aU.bIsShip)
                                {
                                    break;
                                }
                            }
                            i--;
                            continue;
                        }
                        else
                        {
                            int i2 = this.GetActiveUnitDict().Count - 1;
                            while (true)
                            {
                                if (i2 >= 0)
                                {
                                    ActiveUnit aU = Enumerable.ElementAtOrDefault(this.GetActiveUnitDict().Values, i2);
                                    if (!Information.IsNothing(aU))
                                    {
                                        if (aU.bIsSubmarine)
                                        {
                                            break;
                                        }
                                    }
                                    i2--;
                                    continue;
                                }
                                else
                                {
                                    int i3 = this.GetActiveUnitDict().Count - 1;
                                    while (true)
                                    {
                                        if (i3 >= 0)
                                        {
                                            ActiveUnit aU = Enumerable.ElementAtOrDefault(this.GetActiveUnitDict().Values, i3);
                                            if (!Information.IsNothing(aU))
                                            {
                                                if (aU.bIsAircraft)
                                                {
                                                    break;
                                                }
                                            }
                                            i3--;
                                            continue;
                                        }
                                        else
                                        {
                                            return Group.EGroupType.MobileGroup;
                                        }
                                    }
                                    return Group.EGroupType.AirGroup;
                                }
                            }
                            return Group.EGroupType.SubGroup;
                        }
                    }
                    return Group.EGroupType.SurfaceGroup;
                }
            }
            catch (Exception ex)
            {
                Exception exception_ = ex;
                exception_.Data.Add("Error at 100596", "");
                GameGeneral.OutException(ref exception_);
                if (Debugger.IsAttached) Debugger.Break();
                return JalriVo.Group.EGroupType.SurfaceGroup;

            }

        }

        internal void UpdateGroupLead()
        {
            try
            {
                // The type is recomputed first, so the GetGroupType calls below read the fresh
                // cached value instead of a stale one.
                this.eGroupType = new Group.EGroupType?(this.GetGroupTypeEx());
                if (this.GetActiveUnitDict().Count == 1)
                {
                    this.SetGroupLeadUnit(Enumerable.ElementAtOrDefault(this.GetActiveUnitDict().Values, 0));
                }
                else if (this.GetGroupType() != Group.EGroupType.AirBase && this.GetGroupType() != Group.EGroupType.Installation && this.GetGroupType() != Group.EGroupType.MobileGroup && this.GetGroupType() != Group.EGroupType.NavalBase)
                {
                    double dWeight = 0.0;
                    ActiveUnit u = null;
                    foreach (ActiveUnit item in this.GetActiveUnitDict().Values)
                    {
                        if (item.nWeightEmpty > dWeight)
                        {
                            u = item;
                            dWeight = item.nWeightEmpty;
                        }
                    }
                    this.SetGroupLeadUnit(u);
                }
                else
                {
                    // Base, installation and mobile groups take the first member in enumeration
                    // order.
                    this.SetGroupLeadUnit(Enumerable.ElementAtOrDefault(this.GetActiveUnitDict().Values, 0));
                }
            }
            catch (Exception ex)
            {
                Exception ex2 = ex;
                ex2.Data.Add("Error at 100598", "");
                GameGeneral.OutException(ref ex2);
                if (Debugger.IsAttached) Debugger.Break();
            }
        }

        /// <summary>
        /// After storing the lead, the group's SetLatitude and SetLongitude delegate back to that
        /// lead. Its own coordinates are therefore written back onto it, latitude first. A null
        /// unit clears the lead and leaves the position as it was.
        /// </summary>
        public void SetGroupLeadUnit(ActiveUnit unit)
        {
            this.cGroupLeadUnit = unit;
            if (!Information.IsNothing(this.cGroupLeadUnit))
            {
                this.SetLatitude(default(bool?), this.cGroupLeadUnit.GetLatitude(default(bool?)));
                this.SetLongitude(default(bool?), this.cGroupLeadUnit.GetLongitude(default(bool?)));
            }
        }


    }

}
