/*
 * Models a simulated unit's fitted equipment (sensors, comm devices, engines, fuel, facilities,
 * mounts) and the status enums used to describe it. Several getters combine the unit's own arrays
 * with those of each entry in the mount list, so mounts must be set before the mount-reading
 * methods run. Sensor arrays, the type name, signature data and docking helpers are built on first
 * use and then cached. The sensor cache lives on the unit, signature data in the scenario's
 * Cache_XSections, and the rising-mine range once per scenario. Most queries catch exceptions,
 * report them through GameGeneral.OutException and return a neutral value such as false, 0 or
 * null.
 */
using DarkUI.Collections;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using BELREREX;
using JalriVo;
using JalriVo.DAL;

namespace JalriVo
{
	public abstract class ActiveUnit : Unit
	{
		public enum EActiveUnitFuelState : byte
		{
			None,
			IsBingo,
			IsJoker,
			IgnoreBingoAndJoker
		}

		public enum EActiveUnitStatus : byte
		{
			Unassigned,
			OnPlottedCourse,
			EngagedOffensive,
			EngagedDefensive,
			OnAttackRun,
			OnPatrol,
			RTB,
			Tasked,
			FormingUp,
			/// <summary>
			/// The explicit value leaves 9 unused, so this member and the ones after it are
			/// numbered from 10 rather than running on from FormingUp.
			/// </summary>
			RTB_Manual = 10,
			OnSupportMission,
			OnFerryMission,
			HeadingToRefuelPoint,
			Refuelling,
			RTB_MissionOver,
			GroupLead_SlowingToAllowFormUp,
			/// <summary>
			/// The explicit value skips 16 to 18, so stored byte values from here on jump past
			/// those numbers.
			/// </summary>
			RTB_Group = 19,
			RTB_CalledOff,
			WaitForPathfinder,
			AttemptingToReestablishComms
		}

		public enum EActiveUnitWeaponState : byte
		{
			None,
			IsWinchester,
			IsWinchester_EngagingToO,
			IsShotgun,
			IsShotgun_EngagingToO,
			IgnoreWinchesterAndShotgun
		}

		public enum EThrottle : byte
		{
			FullStop,
			Loiter,
			Cruise,
			Full,
			Flank
		}

		/// <summary>
		/// Per-station byte counts; both constructors reset every field to zero with
		/// default(STSupply).
		/// </summary>
		public struct STSupply
		{
			internal byte byte_0;

			internal byte byte_1ffd;

			internal byte nRefuelFromAstern;

			internal byte nRefuelToAstern;

			internal byte nRefuelFromPort;

			internal byte nRefuelToPort;

			internal byte nRefuelFromStarboard;

			internal byte nRefuelToStarboard;

			internal byte nReplenishFromPort;

			internal byte nReplenishToPort;

			internal byte nReplenishFromStarboard;

			internal byte nReplenishToStarboard;
		}

		/// <summary>
		/// Left null by the parameterless constructor until SetMountList is called, and
		/// GetMountList returns it unchanged, so its callers would throw until then.
		/// </summary>
		private DarkUI.Collections.ObservableList<ComponentMount> mMounts;

		private DarkUI.Collections.ObservableList<ComponentEngine> listPropulsion;

		public static Func<FuelRec, FuelRec> _FuelRecFunc6;

		private string sUnitType;

		private int nInitDamagePoints;

		public bool bool_25ff;

		public int DBID;

		protected bool bTerrainFollowing;

		public float fLength;

		public int nWeightEmpty;

		public int nWeightMax;

		public int nWeightPayload;

		public Scenario mScenario;

		protected EThrottle eThrottle;

		protected ComponentCommDevice[] arrCommDevice;

		protected FuelRec[] cFuelRec;

		private XSection[] mXSectionArr;

		public ComponentCargo[] mCargoArr;

		protected EActiveUnitStatus eActiveUnitStatus;

		protected EActiveUnitFuelState eActiveUnitFuelState;

		protected EActiveUnitWeaponState eActiveUnitWeaponState;

		private float fDamagePoints;

		protected ComponentAirFacility[] arrAirFacility;

		protected ComponentDockFacility[] arrDockFacility;

		protected string sAssignedMissionFirst;

		protected string sAssignedTaskPool;

		protected string sParentGroup;

		public Doctrine mDoctrine;

		protected string sSide;

		internal short nOODADetectionCycle;

		internal short nOODATargetingCycle;

		internal short nOODAEvasiveCycle;

		public float float_Submarine;

		protected GlobalVariables.EProficiencyLevel? eProficiencyLevel;

		public int nOperatorCountry;

		public STSupply stSupply;

		protected ActiveUnit_AirOps cAirOps;

		internal List<string> listAirFacilities;

		public string msUnitType;

		protected bool bShipDEC;

		private ComponentSensor[] mSensorArr;

		protected ComponentSensor[] arrSensor;

		/// <summary>
		/// Predicate delegates built on first use by GetSensorList and HasPassiveSensor and reused
		/// on later calls.
		/// </summary>
		public static Func<ComponentSensor, bool> _IsDeMineFunc;

		public static Func<ComponentSensor, bool> _CannotBeActiveFunc;

		public bool bIsHypothetical;

		protected ActiveUnit_DockingOps cDockingOps;

		/// <summary>
		/// Gives GetCommDeviceArr a separate array to grow, so that adding mount devices never
		/// changes the unit's own arrCommDevice.
		/// </summary>
		private ComponentCommDevice[] GetCommDeviceArrCopy()
		{
			ComponentCommDevice[] array = new ComponentCommDevice[arrCommDevice.Length];
			if (arrCommDevice.Length != 0)
			{
				Array.Copy(arrCommDevice, array, arrCommDevice.Length);
			}
			return array;
		}

		public ObservableList<ComponentMount> GetMountList()
		{
			return mMounts;
		}

		/// <summary>
		/// Merges the unit's own devices with each mount's devices. The copy is made only when some
		/// mount has at least one device, so with no mount devices the caller gets the
		/// arrCommDevice field itself and not a copy. Example: two own devices plus mounts holding
		/// one and two give five entries.
		/// </summary>
		public virtual ComponentCommDevice[] GetCommDeviceArr()
		{
			if (GetMountList().Count > 0)
			{
				ComponentCommDevice[] array = null;
				int num = GetMountList().Count - 1;
				int num2 = 0;
				while (true)
				{
					if (num2 <= num)
					{
						ComponentMount componentMount = GetMountList()[num2];
						int num3 = componentMount.arrCommDevice.Length - 1;
						int num4 = 0;
						while (true)
						{
							if (num4 > num3)
							{
								num2++;
								break;
							}
							if (array == null)
							{
								array = GetCommDeviceArrCopy();
							}
							ComponentCommDevice commDevice = componentMount.arrCommDevice[num4];
							ArrayOperate.AddComponentCommDevice(ref array, commDevice);
							num4++;
						}
						continue;
					}
					break;
				}
				if (array == null)
				{
					return arrCommDevice;
				}
				return array;
			}
			return arrCommDevice;
		}

		/// <summary>
		/// Both parameters are ignored here; the base version returns the current points, which
		/// SetInitDamagePoints also resets.
		/// </summary>
		public virtual float GetDamagePoints(bool ScenEditAction = false, Weapon theWeapon = null)
		{
			return fDamagePoints;
		}

		public override string Name
		{
			get
			{
				return base.Name;
			}
			set
			{
				Operators.CompareString(base.Name, value, false);
				base.Name = value;
			}
		}

		public ObservableList<ComponentEngine> GetEngineList()
		{
			if (listPropulsion == null)
			{
				listPropulsion = new ObservableList<ComponentEngine>();
			}
			return listPropulsion;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void SetEngineList(ObservableList<ComponentEngine> engines)
		{
			listPropulsion = engines;
		}

		public int GetInitDamagePoints()
		{
			return nInitDamagePoints;
		}

		/// <summary>
		/// Setting the initial value also restores the current damage points to it.
		/// </summary>
		public void SetInitDamagePoints(int value)
		{
			nInitDamagePoints = value;
			fDamagePoints = value;
		}

		/// <summary>
		/// The first successful result is stored in sUnitType and returned on later calls without
		/// another switch. Unit types not in the switch get the enum's name, unless a debugger is
		/// attached.
		/// </summary>
		public string UnitTypeStr()
		{
			if (!string.IsNullOrEmpty(sUnitType))
			{
				return sUnitType;
			}
			switch (GetActiveUnitType())
			{
			case GlobalVariables.EActiveUnitType.Aircraft:
			{
				sUnitType = "Aircraft";
				return sUnitType;
			}
			case GlobalVariables.EActiveUnitType.Ship:
			{
				sUnitType = "Ship";
				return sUnitType;
			}
			case GlobalVariables.EActiveUnitType.Submarine:
			{
				sUnitType = "Submarine";
				return sUnitType;
			}
			case GlobalVariables.EActiveUnitType.Facility:
			{
				sUnitType = "Facility";
				return sUnitType;
			}
			case GlobalVariables.EActiveUnitType.Weapon:
			{
				sUnitType = "Weapon";
				return sUnitType;
			}
			case GlobalVariables.EActiveUnitType.Satellite:
			{
				sUnitType = "Satellite";
				return sUnitType;
			}
			}
			if (Debugger.IsAttached)
			{
				Debugger.Break();
				return sUnitType;
			}
			return GetActiveUnitType().ToString();
		}

		/// <summary>
		/// Resolved once per unit, then shared through the scenario cache under a key such as
		/// "Ship_42", so units with the same type and DBID query the database only once.
		/// </summary>
		public XSection[] GetXSectionArr()
		{
			if (mXSectionArr == null)
			{
				string key = UnitTypeStr() + "_" + Convert.ToString(DBID);
				if (mScenario.Cache_XSections.ContainsKey(key))
				{
					mXSectionArr = mScenario.Cache_XSections[key];
				}
				else
				{
					mXSectionArr = DBFunctions.QuerySignatures(this);
					// TryAdd leaves any entry already in the cache as it is.
					mScenario.Cache_XSections.TryAdd(key, mXSectionArr);
				}
			}
			return mXSectionArr;
		}

		public virtual GlobalVariables.EActiveUnitType GetActiveUnitType()
		{
			return GlobalVariables.EActiveUnitType.None;
		}

		public virtual bool IsMineSweeping()
		{
			return false;
		}

		public virtual bool IsNavalMineLaying()
		{
			return false;
		}

		public virtual FuelRec[] GetFuelRecArr()
		{
			return cFuelRec;
		}

		public virtual ComponentAirFacility[] GetAirFacilityArr()
		{
			return arrAirFacility;
		}

		public virtual ComponentDockFacility[] GetDockFacilityArr()
		{
			return arrDockFacility;
		}

		public virtual int MaxFuelQuantity()
		{
			if (Debugger.IsAttached)
			{
				Debugger.Break();
			}
			return int.MaxValue;
		}

		/// <summary>
		/// The running total is rounded after every record, not once at the end. Example: two
		/// records of 10.4 give round(10.4)=10, then round(20.4)=20.
		/// </summary>
		public virtual int CurrentFuelQuantity()
		{
			FuelRec[] fuelRecArr = GetFuelRecArr();
			int num = 0;
			FuelRec[] array = fuelRecArr;
			int num2 = 0;
			while (true)
			{
				if (num2 < array.Length)
				{
					FuelRec fuelRec = array[num2];
					num = (int)Math.Round(num + fuelRec.fCurrentQuantity);
					num2++;
					continue;
				}
				break;
			}
			return num;
		}

		/// <summary>
		/// Clears the cached array so that the next GetSensorArrEx call rebuilds it with the new
		/// sensor.
		/// </summary>
		public void AddComponentSensor(ComponentSensor sensor)
		{
			ArrayOperate.AddComponentSensor(ref arrSensor, sensor);
			SetSensorArr(null);
		}

		public void SetSensorArr(ComponentSensor[] sensors)
		{
			mSensorArr = sensors;
		}

		/// <summary>
		/// Keeps only the unit's own sensors for which IsDeMine is true and ignores mount sensors,
		/// the opposite of the filter used in GetSensorArr_Internal.
		/// </summary>
		public virtual List<ComponentSensor> GetSensorList()
		{
			ComponentSensor[] source = arrSensor;
			Func<ComponentSensor, bool> predicate;
			if (_IsDeMineFunc == null)
			{
				predicate = sensor => sensor.IsDeMine();
				_IsDeMineFunc = predicate;
			}
			else
			{
				predicate = _IsDeMineFunc;
			}
			return Enumerable.ToList(Enumerable.Where(source, predicate));
		}

		/// <summary>
		/// Returns the cached array when there is one. The cache is cleared only through
		/// SetSensorArr(null), which AddComponentSensor calls, so sensors later added to mounts by
		/// other means stay hidden until then.
		/// </summary>
		public ComponentSensor[] GetSensorArrEx()
		{
			if (mSensorArr == null)
			{
				mSensorArr = GetSensorArr();
			}
			return mSensorArr;
		}

		/// <summary>
		/// Works in two passes through the same walk: the first only counts, to size the array
		/// exactly, and the second fills it. If anything throws, the error is reported and null is
		/// returned.
		/// </summary>
		public virtual ComponentSensor[] GetSensorArr()
		{
			ComponentSensor[] sensorArr;
			try
			{
				int? num = 0;
				int? num2 = 0;
				ComponentSensor[] noSensors = null;
				GetSensorArr_Internal(ref num, ref noSensors);
				ComponentSensor[] array = new ComponentSensor[num.Value];
				GetSensorArr_Internal(ref num2, ref array);
				sensorArr = array;
			}
			catch (Exception ex)
			{
				Exception ex2 = ex;
				ex2.Data.Add("Error at 101185", "");
				GameGeneral.OutException(ref ex2);
				if (Debugger.IsAttached)
				{
					Debugger.Break();
				}
				sensorArr = null;
			}
			return sensorArr;
		}

		/// <summary>
		/// A null count skips counting and a null array skips filling. Own sensors that are
		/// IsDeMine are left out, while every mount sensor is included. Example: three own sensors
		/// with one IsDeMine, plus mounts holding one and two, give 2 + 3 = 5.
		/// </summary>
		private void GetSensorArr_Internal(ref int? count, ref ComponentSensor[] sensors)
		{
			int num = 0;
			ComponentSensor[] array = arrSensor;
			foreach (ComponentSensor sensor in array)
			{
				if (!sensor.IsDeMine())
				{
					if (count.HasValue)
					{
						count = count + 1;
					}
					if (sensors != null)
					{
						sensors[num] = sensor;
						num++;
					}
				}
			}
			int num2 = GetMountList().Count - 1;
			int num3 = 0;
			while (true)
			{
				if (num3 <= num2)
				{
					ComponentSensor[] array2 = GetMountList()[num3].GetSensorArr();
					foreach (ComponentSensor componentSensor in array2)
					{
						if (count.HasValue)
						{
							count = count + 1;
						}
						if (sensors != null)
						{
							sensors[num] = componentSensor;
							num++;
						}
					}
					num3++;
					continue;
				}
				break;
			}
		}

		/// <summary>
		/// True only when the runtime type derives directly from Carrier; a class one level further
		/// down does not match.
		/// </summary>
		public override bool IsCarrier()
		{
			return this.GetType().BaseType == typeof(Carrier);
		}

		/// <summary>
		/// Checks the unit's own cached sensors first. For a weapon it then also looks at the
		/// payload weapon of each warhead of type Weapon, so a carried submunition with radar
		/// counts as well.
		/// </summary>
		public bool HasRadar()
		{
			bool result;
			try
			{
				List<ComponentSensor> list = new List<ComponentSensor>();
				list.AddRange(GetSensorArrEx());
				int num = list.Count - 1;
				for (int num2 = 0; num2 <= num; num2++)
				{
					if (list[num2].eSensorType == ComponentSensor.Sensor_Type.Radar)
					{
						return true;
					}
				}
				if (bIsWeapon)
				{
					Weapon weapon = (Weapon)this;
					Warhead[] array = weapon.arrWarhead;
					foreach (Warhead warhead in array)
					{
						if (warhead.eWarheadType == Warhead.EWarheadType.Weapon)
						{
							Weapon weapon2 = warhead.GetPayloadWeapon(weapon.mScenario);
							List<ComponentSensor> list2 = new List<ComponentSensor>();
							list2.AddRange(weapon2.GetSensorArrEx());
							int num3 = list2.Count - 1;
							for (int num4 = 0; num4 <= num3; num4++)
							{
								if (list2[num4].eSensorType == ComponentSensor.Sensor_Type.Radar)
								{
									return true;
								}
							}
						}
					}
				}
				result = false;
			}
			catch (Exception ex)
			{
				Exception ex2 = ex;
				ex2.Data.Add("Error at 100014", "");
				GameGeneral.OutException(ref ex2);
				if (Debugger.IsAttached)
				{
					Debugger.Break();
				}
				result = false;
			}
			return result;
		}

		public bool HasInfrared()
		{
			bool result;
			try
			{
				List<ComponentSensor> list = new List<ComponentSensor>();
				list.AddRange(GetSensorArrEx());
				int num = list.Count - 1;
				int num2 = 0;
				while (true)
				{
					if (num2 <= num)
					{
						if (list[num2].eSensorType == ComponentSensor.Sensor_Type.Infrared)
						{
							result = true;
							break;
						}
						num2++;
						continue;
					}
					result = false;
					break;
				}
			}
			catch (Exception ex)
			{
				Exception ex2 = ex;
				ex2.Data.Add("Error at 100015", "");
				GameGeneral.OutException(ref ex2);
				if (Debugger.IsAttached)
				{
					Debugger.Break();
				}
				result = false;
			}
			return result;
		}

		public override float GetCurrentAltitude(bool DoSanityCheck = false)
		{
			return base.GetCurrentAltitude(false);
		}

		/// <summary>
		/// Uses GetSensorArr rather than the cached GetSensorArrEx, so the full array is rebuilt on
		/// every call.
		/// </summary>
		public bool HasPassiveSensor()
		{
			ComponentSensor[] sensorArr = GetSensorArr();
			Func<ComponentSensor, bool> predicate;
			if (_CannotBeActiveFunc == null)
			{
				predicate = sensor => !sensor.CanBeActive();
				_CannotBeActiveFunc = predicate;
			}
			else
			{
				predicate = _CannotBeActiveFunc;
			}
			return Enumerable.Count(Enumerable.Where(sensorArr, predicate)) > 0;
		}

		public bool HasActiveSonar()
		{
			bool result;
			try
			{
				result = false;
				ComponentSensor[] sensorArrEx = GetSensorArrEx();
				foreach (ComponentSensor componentSensor in sensorArrEx)
				{
					if (componentSensor.IsSonar() && componentSensor.CanBeActive())
					{
						result = true;
						break;
					}
				}
			}
			catch (Exception ex)
			{
				Exception ex2 = ex;
				ex2.Data.Add("Error at 100016", "");
				GameGeneral.OutException(ref ex2);
				if (Debugger.IsAttached)
				{
					Debugger.Break();
				}
				result = false;
			}
			return result;
		}

		/// <summary>
		/// bool_25ff is true only when there are no mounts and either the unit is an air facility
		/// or, when it is not a non-air Facility, it has no engines; any mount makes it false.
		/// </summary>
		public void method_134()
		{
			if (GetMountList().Count == 0)
			{
				if (IsAirFacility())
				{
					bool_25ff = true;
				}
				else if (GetActiveUnitType() == GlobalVariables.EActiveUnitType.Facility && ((Facility)this).IsNonAirFacility())
				{
					bool_25ff = false;
				}
				else
				{
					bool_25ff = GetEngineList().Count == 0;
				}
			}
			else
			{
				bool_25ff = false;
			}
		}

		public virtual GlobalVariables.ETargetVisualSizeClass GetTargetVisualSizeClass()
		{
			if (Debugger.IsAttached)
			{
				Debugger.Break();
			}
			throw new NotImplementedException();
		}

		/// <summary>
		/// Underscores are stripped before the ID is stored, so "ab_12" becomes "ab12"; null or
		/// empty IDs are passed through unchanged.
		/// </summary>
		public override void SetID(string id)
		{
			if (!string.IsNullOrEmpty(id))
			{
				id = id.Replace("_", "");
			}
			base.SetID(id);
		}

		/// <summary>
		/// Units that already have a side return at once; the others are added to unitsWithoutSide
		/// for the caller to deal with.
		/// </summary>
		public virtual void Init(ref Scenario scenario, Dictionary<string, Base> units, List<ActiveUnit> unitsWithoutSide, bool option)
		{
			try
			{
				if (!string.IsNullOrEmpty(sSide))
				{
					return;
				}
				unitsWithoutSide.Add(this);
				if (Debugger.IsAttached)
				{
					Debugger.Break();
				}
			}
			catch (Exception ex)
			{
				Exception ex2 = ex;
				ex2.Data.Add("Error at 100004", "");
				GameGeneral.OutException(ref ex2);
				if (Debugger.IsAttached)
				{
					Debugger.Break();
				}
			}
		}

		/// <summary>
		/// Only carriers and groups return magazines; every other unit returns null, which callers
		/// must handle.
		/// </summary>
		public virtual ComponentMagazine[] GetMagazineArr()
		{
			if (IsCarrier())
			{
				return ((Carrier)this).magazines;
			}
			if (bGroup)
			{
				return ((Group)this).GetMagazineArr();
			}
			return null;
		}

		/// <summary>
		/// Unlike the scenario constructor, this one never calls SetMountList and never sets
		/// mScenario.
		/// </summary>
		public ActiveUnit()
		{
			arrSensor = new ComponentSensor[0];
			arrCommDevice = new ComponentCommDevice[0];
			SetEngineList(new ObservableList<ComponentEngine>());
			cFuelRec = new FuelRec[0];
			mCargoArr = new ComponentCargo[0];
			arrAirFacility = new ComponentAirFacility[0];
			arrDockFacility = new ComponentDockFacility[0];
			List<ActiveUnit> units = null;
			mDoctrine = new Doctrine(this, ref units);
			float_Submarine = 1801f;
			bool_25ff = false;
			stSupply = default(STSupply);
			listAirFacilities = new List<string>();
			bShipDEC = false;
			bActiveUnit = true;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void SetMountList(ObservableList<ComponentMount> mounts)
		{
			mMounts = mounts;
		}

		/// <summary>
		/// Every collection starts out empty rather than null. The scenario reference and optional
		/// GUID are set afterwards inside the try block, so a failing SetID is reported and the
		/// unit is still built.
		/// </summary>
		public ActiveUnit(ref Scenario theScen, string theGUID = null)
		{
			arrSensor = new ComponentSensor[0];
			arrCommDevice = new ComponentCommDevice[0];
			SetEngineList(new ObservableList<ComponentEngine>());
			cFuelRec = new FuelRec[0];
			SetMountList(new ObservableList<ComponentMount>());
			mCargoArr = new ComponentCargo[0];
			arrAirFacility = new ComponentAirFacility[0];
			arrDockFacility = new ComponentDockFacility[0];
			List<ActiveUnit> units = null;
			mDoctrine = new Doctrine(this, ref units);
			float_Submarine = 1801f;
			bool_25ff = false;
			stSupply = default(STSupply);
			listAirFacilities = new List<string>();
			bShipDEC = false;
			try
			{
				bActiveUnit = true;
				mScenario = theScen;
				if (!string.IsNullOrEmpty(theGUID))
				{
					SetID(theGUID);
				}
			}
			catch (Exception ex)
			{
				Exception ex2 = ex;
				ex2.Data.Add("Error at 100005", "");
				GameGeneral.OutException(ref ex2);
				if (Debugger.IsAttached)
				{
					Debugger.Break();
				}
			}
		}

		/// <summary>
		/// Created on first use and then reused for the unit's lifetime.
		/// </summary>
		public virtual ActiveUnit_DockingOps DockingOps()
		{
			if (cDockingOps == null)
			{
				ActiveUnit unit = this;
				cDockingOps = new ActiveUnit_DockingOps(ref unit);
			}
			return cDockingOps;
		}

		public virtual EThrottle GetThrottle()
		{
			return eThrottle;
		}

		/// <summary>
		/// Uses only the first fuel record. With 5000 maximum and 3200 current it returns 1800, and
		/// an empty array throws inside the try block and returns 0.
		/// </summary>
		public virtual float MaxRefuelQuantity()
		{
			float result = 0f;
			try
			{
				FuelRec fuelRec = GetFuelRecArr()[0];
				result = fuelRec.nMaxQuantity - fuelRec.fCurrentQuantity;
			}
			catch (Exception ex)
			{
				Exception ex2 = ex;
				ex2.Data.Add("Error at 100006", "");
				GameGeneral.OutException(ref ex2);
				if (Debugger.IsAttached)
				{
					Debugger.Break();
				}
			}
			return result;
		}

		public void AddAirFacility(ComponentAirFacility airFacility)
		{
			ArrayOperate.AddAirFacility(ref arrAirFacility, airFacility);
		}

		public void AddComponentDockFacility(ComponentDockFacility dockFacility)
		{
			ArrayOperate.AddComponentDockFacility(ref arrDockFacility, dockFacility);
		}

		public void AddFuelRec(FuelRec fuelRec)
		{
			ArrayOperate.AddFuelRec(ref cFuelRec, fuelRec);
		}

		/// <summary>
		/// Computed once per scenario and stored in MaxRisingMineRange_meters. It is the largest
		/// surface or subsurface range among the payload weapons of database rows whose Type is
		/// 4008, falling back to 1.5 when none is found. That value times 1852 gives 2778 metres. A
		/// failure returns 0 and leaves the cache empty, so the next call tries again.
		/// </summary>
		private int GetMaxRisingMineRange()
		{
			int result;
			try
			{
				if (!mScenario.MaxRisingMineRange_meters.HasValue)
				{
					DataTable dataTable = DBFunctions.QueryWeapon(mScenario.DBConnection());
					IEnumerator enumerator = null;
					float num = 0f;
					try
					{
						enumerator = dataTable.Rows.GetEnumerator();
						while (enumerator.MoveNext())
						{
							DataRow dataRow = (DataRow)enumerator.Current;
							if (Convert.ToInt32(dataRow["Type"]) != 4008)
							{
								continue;
							}
							Weapon weapon = mScenario.NewWeapon(Convert.ToInt32(dataRow["ID"])).arrWarhead[0].GetPayloadWeapon(mScenario);
							if (weapon != null)
							{
								if (weapon.fSurfaceRangeMax > num)
								{
									num = weapon.fSurfaceRangeMax;
								}
								if (weapon.fSubsurfaceRangeMax > num)
								{
									num = weapon.fSubsurfaceRangeMax;
								}
							}
						}
					}
					finally
					{
						if (enumerator is IDisposable)
						{
							(enumerator as IDisposable).Dispose();
						}
					}
					if (num == 0f)
					{
						num = 1.5f;
					}
					// The range is stored in metres, at 1852 metres per nautical mile.
					mScenario.MaxRisingMineRange_meters = (int)Math.Round(num * 1852f);
				}
				result = mScenario.MaxRisingMineRange_meters.Value;
			}
			catch (Exception ex)
			{
				Exception ex2 = ex;
				ex2.Data.Add("Error at 100009", "");
				GameGeneral.OutException(ref ex2);
				if (Debugger.IsAttached)
				{
					Debugger.Break();
				}
				result = 0;
			}
			return result;
		}

		/// <summary>
		/// Example: with the fallback of 2778 metres, tripleRange gives 8334.
		/// </summary>
		public virtual int GetMaxRisingMineRange(bool tripleRange)
		{
			if (tripleRange)
			{
				return GetMaxRisingMineRange() * 3;
			}
			return GetMaxRisingMineRange();
		}

		public void AddComponentCommDevice(ComponentCommDevice commDevice)
		{
			ArrayOperate.AddComponentCommDevice(ref arrCommDevice, commDevice);
		}
	}
}
