/*
 * Degree-based spherical trigonometry helpers. The trig wrappers convert degrees to radians before
 * calling Math. The range functions fold headings, latitudes and longitudes back into standard
 * intervals. DistanceHoriz and CalcHeading combine the trig wrappers to give the great-circle
 * distance and initial bearing between two latitude/longitude points.
 */
using System;
using BELREREX;

namespace JalriVo
{
	public sealed class Math2
	{
		public static double TanDegree(double fDegree)
		{
			return Math.Tan(0.0174532925199433 * fDegree);
		}

		public static double SinDegree(double fDegree)
		{
			return Math.Sin(0.0174532925199433 * fDegree);
		}

		public static double CosDegree(double fDegree)
		{
			return Math.Cos(0.0174532925199433 * fDegree);
		}

		public static double AcosDegree(double fValue)
		{
			double result;
			if (fValue == 1.0)
			{
				result = 0.0;
			}
			else if (fValue == -1.0)
			{
				result = 180.0;
			}
			else
			{
				// Computes acos in degrees via Atan2: for 0.5, Atan2(-0.5, 0.866) is -30°, and
				// adding 90 gives 60. Inputs outside [-1, 1] give NaN from Sqrt.
				result = 57.2957795130823 * Math.Atan2(0.0 - fValue, Math.Sqrt(1.0 - fValue * fValue)) + 90.0;
			}
			return result;
		}

		public static double NormalizeDegrees(double fDegree)
		{
			// Applies at most one 360 shift, and every test reads the original input: -30 gives
			// 330, 370 gives 10, and 360 gives 0.
			double num = fDegree;
			if (fDegree < 0.0)
			{
				num = fDegree + 360.0;
			}
			if (fDegree > 360.0)
			{
				num = fDegree - 360.0;
			}
			if (fDegree == 360.0)
			{
				num = 0.0;
			}
			return num;
		}

		public static float Heading360(float fHeading)
		{
			float num = fHeading;
			if (fHeading < 0f)
			{
				num = fHeading + 360f;
			}
			if (fHeading > 360f)
			{
				num = fHeading - 360f;
			}
			if (fHeading == 360f)
			{
				num = 0f;
			}
			return num;
		}

		public static double LatitudePM90(ref double fLatitude)
		{
			double result;
			// Reflects across the pole: 100 gives 80 and -100 gives -80. The ref argument itself
			// is left unchanged.
			if (fLatitude > 90.0)
			{
				result = 180.0 - fLatitude;
			}
			else
			{
				if (fLatitude < -90.0)
				{
					result = -180.0 - fLatitude;
				}
				else
				{
					result = fLatitude;
				}
			}
			return result;
		}

		public static double LongitudePM180(ref double fLongitude)
		{
			double result;
			if (fLongitude == -180.0)
			{
				result = 0.0;
			}
			else
			{
				// Wraps by one 360 step: 190 gives -170 and -190 gives 170.
				if (fLongitude > 180.0)
				{
					result = fLongitude - 360.0;
				}
				else
				{
					if (fLongitude < -180.0)
					{
						result = fLongitude + 360.0;
					}
					else
					{
						result = fLongitude;
					}
				}
			}
			return result;
		}

		public static double NauticalMilesToDegree(double fNauticalMiles)
		{
			return STEarthDouble.Clone(fNauticalMiles / 3441.6865234375).RadianToDegree();
		}

		public static float DistanceHoriz(double fLatitude1, double fLongitude1, double fLatitude2, double fLongitude2)
		{
			// Spherical law of cosines. Two points one degree apart on the same meridian give
			// cos(1°), so AcosDegree returns 1 and the distance is 1 × 60 = 60.
			double cosAngle = SinDegree(fLatitude1) * SinDegree(fLatitude2) + 
				CosDegree(fLatitude1) * CosDegree(fLatitude2) * CosDegree(fLongitude2 - fLongitude1);
			float num = (float)Math.Abs(AcosDegree(cosAngle) * 60.0);
			if (float.IsNaN(num))
			{
				num = 0f;
			}
			// When the formula gives zero (including a NaN reset to zero) even though the points
			// differ, MathCoordEx.Distance supplies the value instead.
			if (num == 0f && (fLatitude1 != fLatitude2 || fLongitude1 != fLongitude2))
			{
				num = (float)MathCoordEx.Distance(new MathCoordEx.STCoor2(fLatitude1, fLongitude1), 
					new MathCoordEx.STCoor2(fLatitude2, fLongitude2), 0.0, 0.0);
			}
			return num;
		}

		public static float CalcHeading(double fLatitude1, double fLongitude1, double fLatitude2, double fLongitude2)
		{
			// Initial-bearing formula normalized into 0–360. Moving east along the equator gives
			// Atan2(sin Δλ, 0), which is 90.
			return (float)Math2.NormalizeDegrees(57.2957795130823*Math.Atan2(Math2.SinDegree(fLongitude2 - fLongitude1), Math2.TanDegree(fLatitude2)*Math2.CosDegree(fLatitude1) - Math2.SinDegree(fLatitude1)*Math2.CosDegree(fLongitude2 - fLongitude1)));
		}
	}
}
