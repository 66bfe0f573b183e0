/*
 * Holds a unit's position, heading, speed and altitude behind virtual accessors. Latitude and
 * longitude outside their ranges are wrapped through Math2. NaN positions and headings are
 * dropped, with a debugger break only when one is attached. Any change to latitude, longitude or
 * altitude clears the cached ground-relative altitude so that it is computed again.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using BELREREX;

namespace JalriVo
{
	public class Unit : Base
	{
		public virtual float GetCurrentHeading()
		{
			return this.fCurrentHeading;
		}

		public virtual void SetCurrentHeading(float heading)
		{
			// A NaN heading leaves the previous heading unchanged.
			if (float.IsNaN(heading))
			{
				if (Debugger.IsAttached)
					Debugger.Break();
			}
			else
			{
				this.fCurrentHeading = heading;
			}
		}

		public virtual int MastHeight()
		{
			return 0;
		}

		public virtual int Height()
		{
			return 0;
		}

		public virtual double GetLongitude(bool? _HintIsOperating = default)
		{
			return this.fLongitude;
		}

		public virtual void SetLongitude(bool? _HintIsOperating = default, double value = 0d)
		{
			// NaN fails both comparisons, so it skips the wrapping and is rejected below.
			if (value > 180.0 || value < -180.0)
			{
				value = Math2.LongitudePM180(ref value);
			}
			if (double.IsNaN(value))
			{
				if (Debugger.IsAttached)
					Debugger.Break();
			}
			else
			{
				// The cache is cleared only on a real change, so setting the same longitude again
				// keeps it.
				if (this.fLongitude != value)
				{
					this.fRelativeGroundAltitude = default(float?);
				}
				this.fLongitude = value;
			}
		}

		public virtual double GetLatitude(bool? _HintIsOperating = default)
		{
			return this.fLatitude;
		}

		public virtual void SetLatitude(bool? _HintIsOperating = default, double value = 0d)
		{
			if (value > 90.0 || value < -90.0)
			{
				value = Math2.LatitudePM90(ref value);
			}
			if (double.IsNaN(value))
			{
				if (Debugger.IsAttached)
					Debugger.Break();
			}
			else
			{
				if (this.fLatitude != value)
				{
					this.fRelativeGroundAltitude = default(float?);
				}
				this.fLatitude = value;
			}
		}

		public virtual float GetCurrentAltitude(bool DoSanityCheck = false)
		{
			return this.fCurrentAltitude;
		}

		public virtual void SetCurrentAltitude(bool DoSanityCheck = false, float value = 0f)
		{
			// Altitude is stored without NaN or range checks.
			if (this.fCurrentAltitude != value)
			{
				this.fRelativeGroundAltitude = default(float?);
			}
			this.fCurrentAltitude = value;
		}

		public virtual bool IsCarrier()
		{
			// Returns true for a Carrier or a direct subclass of it, and a deeper subclass gets
			// false unless it overrides this method.
			if (GetType().BaseType != typeof(Carrier))
			{
				return GetType() == typeof(Carrier);
			}
			return true;
		}

		public virtual float GetCurrentSpeed()
		{
			return this.fCurrentSpeed;
		}

		public float DistanceHoriz(GeoPoint point)
		{
			return Math2.DistanceHoriz(GetLatitude(default(bool?)), GetLongitude(default(bool?)), point.GetLatitude(), point.GetLongitude());
		}

		public float fCurrentHeading;

		public float fCurrentSpeed;

		public float fCurrentAltitude;

		public float fPitch;

		public float fRoll;

		protected float fAltitudeDiff;

		private float fHeadingDiff;

		protected float fImpactAltitude;

		protected double fLatitude;

		protected double fLongitude;

		public System.Collections.Generic.List<string> mActiveEnterAreaTriggerList;

		public string sName;

		public string sMessage;

		public System.Lazy<ConcurrentDictionary<int, bool>> lazyDict;

		private int? nElevation = null;

		/// <summary>
		/// Null means the ground-relative altitude must be recomputed, and the position and
		/// altitude setters reset it.
		/// </summary>
		private float? fRelativeGroundAltitude = null;
	}
}
