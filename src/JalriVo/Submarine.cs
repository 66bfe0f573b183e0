/*
 * Models a submarine unit whose height and visibility depend on its current altitude. Altitude
 * bands decide its state: surfaced at -5 or above, periscope depth from -20 down to just above -5
 * after rounding, and deeper otherwise. The visual size class is chosen from these bands and the
 * hull length. The constructor builds the rudder, CIC and cargo components, each owned by this
 * submarine. The cargo members report zero and no cargo, and the displacement values are plain
 * stored fields.
 */
using System;

namespace JalriVo
{
	public sealed class Submarine : BELREREX.Carrier, BELREREX.InterfaceCargo, BELREREX.IDisplacement
	{
		public override float Area()
		{
			// Footprint is length times width, for example 100 by 10 gives 1000.
			return fLength * fWidth;
		}

		public override bool IsCarrier()
		{
			return true;
		}

		public override GlobalVariables.EActiveUnitType GetActiveUnitType()
		{
			return GlobalVariables.EActiveUnitType.Submarine;
		}

		public bool GetStoredFlag()
		{
			bool result = false;
			try
			{
				// The flag starts null and becomes false on its first read, so later reads return
				// the stored value.
				if (!storedFlag.HasValue)
				{
					storedFlag = false;
				}
				result = storedFlag.Value;
			}
			catch (Exception ex)
			{
				// A failure is tagged and passed to GameGeneral.OutException, and the method still
				// returns false.
				ex.Data.Add("Error at 100803", "");
				GameGeneral.OutException(ref ex);
				if (System.Diagnostics.Debugger.IsAttached)
					System.Diagnostics.Debugger.Break();
			}

			return result;
		}

		public override int MastHeight()
		{
			// The 22 offset is added to altitude before rounding, so at -30 the mast height is -8
			// and at 0 it is 22.
			return (int)Math.Round(22 + GetCurrentAltitude());
		}

		public override int Height()
		{
			return (int)Math.Round(22 + GetCurrentAltitude());
		}

		public bool IsSurfaced()
		{
			// The -5 bound is inclusive, so an altitude of exactly -5 counts as surfaced.
			return GetCurrentAltitude() >= -5f;
		}

		public bool IsAtPeriscopeDepth()
		{
			// Both bounds test the rounded altitude, so -20.4 rounds to -20 and counts as
			// periscope depth.
			return Math.Round(GetCurrentAltitude()) >= -20.0 && Math.Round(GetCurrentAltitude()) < -5.0;
		}

		public override GlobalVariables.ETargetVisualSizeClass GetTargetVisualSizeClass()
		{
			// A surfaced boat is sized by length with strict thresholds: 120 gives Large, while
			// exactly 100 gives Medium.
			if (GetCurrentAltitude() >= -5f)
			{
				float fLength = base.fLength;
				if (fLength > 150f)
				{
					return GlobalVariables.ETargetVisualSizeClass.VLarge;
				}
				if (fLength > 100f)
				{
					return GlobalVariables.ETargetVisualSizeClass.Large;
				}
				if (fLength > 60f)
				{
					return GlobalVariables.ETargetVisualSizeClass.Medium;
				}
				if (fLength > 35f)
				{
					return GlobalVariables.ETargetVisualSizeClass.Small;
				}
				return GlobalVariables.ETargetVisualSizeClass.VSmall;
			}
			else if (GetCurrentAltitude() >= -20f)
			{
				return GlobalVariables.ETargetVisualSizeClass.Stealthy;
			}
			return GlobalVariables.ETargetVisualSizeClass.Stealthy;
		}

		public enum ESubmarineCategory
		{
			Unspecified = 1001,
			Conventional = 2001,
			Nuclear = 2002,
			Experimental = 2003
		}

		public struct STSubmarineCode
		{
			public bool CodeFlag1;

			public bool CodeFlag2;

			public bool CodeFlag3;

			public bool CodeFlag4;

			public bool CodeFlag5;

			public bool CodeFlag6;

			public bool CodeFlag7;

			public bool CodeFlag8;

			public bool CodeFlag9;
		}

		public enum ESubmarineType
		{
			None = 1001,
			AGSS = 2001,
			APSS,
			SS = 2003,
			SSB = 2004,
			SSBN,
			SSG,
			SSGN,
			SSK,
			SSM,
			SSN,
			SSP,
			SSR,
			SSRN,
			SDV = 3001,
			ROV = 4001,
			UUV,
			Biologics = 9001,
			FalseTarget
		}

		public Submarine.STSubmarineCode stSubmarineCode;

		public ComponentRudder cComponentRudder;

		public ComponentCIC cComponentCIC;

		public ComponentCargo cComponentCargo;

		public Submarine.ESubmarineCategory eSubmarineCategory;

		public Submarine.ESubmarineType eSubmarineType;

		public ComponentDockFacility.EDockingFacilityPhysicalSize eDockingFacilityPhysicalSize;

		public int nMaxDepth;

		public float fWidth;

		public float fDraft;

		public float fHeight;

		public short nROVRadius;

		/// <summary>
		/// Null until GetStoredFlag first reads it.
		/// </summary>
		private bool? storedFlag = null;

		private float displacementEmpty;

		private float displacementStandard;

		private float displacementFull;

		public float fClimbRate;

		public static int MinimumAltitude = -40;

		public static int MaximumAltitude = 10;
		/// <summary>
		/// The base receives the scenario and optional GUID first, so the components can be given
		/// this unit as their owner.
		/// </summary>
		public Submarine(ref Scenario theScen, string theGUID = null) : base(ref theScen, theGUID)
		{
			stSubmarineCode = default(Submarine.STSubmarineCode);
			cComponentRudder = new ComponentRudder(this);
			cComponentCIC = new ComponentCIC(this, "Conn / CIC");
			cComponentCargo = new ComponentCargo(this);
			bIsSubmarine = true;
			bIsWater = true;
		}

		/// <summary>
		/// The cargo members report that the submarine contributes no cargo area, mass or crew.
		/// </summary>
		public float Cargo_Area()
		{
			return 0;
		}

		public float Cargo_Mass()
		{
			return 0;
		}

		public CargoType GetCargoType()
		{
			return CargoType.NoCargo;
		}

		public float Cargo_Crew()
		{
			return 0;
		}

		public override void Init(ref Scenario scenario, System.Collections.Generic.Dictionary<string, Base> baseDictionary, System.Collections.Generic.List<ActiveUnit> activeUnits, bool flag)
		{
			base.Init(ref scenario, baseDictionary, activeUnits, flag);
		}

		public override int GetMaxRisingMineRange(bool flag)
		{
			// An ROV has no rising-mine range, and every other type uses the base range.
			if (eSubmarineType == Submarine.ESubmarineType.ROV)
			{
				return 0;
			}
			return base.GetMaxRisingMineRange(flag);
		}

		public override bool IsNavalMineLaying()
		{
			return true;
		}

		public float GetDisplacementEmpty()
		{
			return displacementEmpty;
		}

		/// <summary>
		/// Setters store the value without checking it against the other displacements.
		/// </summary>
		public void SetDisplacementEmpty(float value)
		{
			displacementEmpty = value;
		}

		public float GetDisplacementStandard()
		{
			return displacementStandard;
		}

		public void SetDisplacementStandard(float value)
		{
			displacementStandard = value;
		}

		public float GetDisplacementFull()
		{
			return displacementFull;
		}

		public void SetDisplacementFull(float value)
		{
			displacementFull = value;
		}

		public bool IsAPSS()
		{
			return eSubmarineType == Submarine.ESubmarineType.APSS;
		}
	}
}
