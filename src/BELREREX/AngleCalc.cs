/*
 * Converts an altitude in metres and a speed in knots into a Mach number. It finds the air
 * temperature in degrees Rankine from a piecewise model over altitude in feet, takes the speed of
 * sound as sqrt(1.4 × 1718 × T) in feet per second, turns that into knots, and divides.
 */
using System;

namespace BELREREX
{
    public sealed class AngleCalc
    {
        public static float ComputeMach(double altitudeMeters, double speedKnots)
        {
            double feet = (altitudeMeters / 0.3048);
            double temperatureRankine = 0.0;
            // The ranges share their end points, so a boundary altitude such as exactly 36152 ft
            // takes the first branch that matches. Above 262448 ft the temperature stays at
            // 508.788.
            if (feet <= 36152.0)
            {
                temperatureRankine = 518.6 - ((3.56 * feet) / 1000.0);
            }
            else if ((feet >= 36152.0) && (feet <= 82345.0))
            {
                temperatureRankine = 389.98;
            }
            else if ((feet >= 82345.0) && (feet <= 155348.0))
            {
                temperatureRankine = 389.98 + (((1.645 * (feet - 82345.0)) / 1000.0));
            }
            else if ((feet >= 155348.0) && (feet <= 175346.0))
            {
                temperatureRankine = 508.788;
            }
            else if ((feet >= 175346.0) && (feet <= 262448.0))
            {
                temperatureRankine = 508.788 - (((2.46888 * (feet - 175346.0)) / 1000.0));
            }
            else
            {
                temperatureRankine = 508.788;
            }
            double gasConstant = 1718.0;
            double speedOfSound = System.Math.Sqrt((1.4 * gasConstant) * temperatureRankine);
            // Feet per second times 60/88 gives miles per hour. At sea level, T = 518.6 gives
            // about 1116.9 ft/s, which is 761.5 mph or about 661.7 knots, so 661.7 knots returns
            // roughly Mach 1.0.
            speedOfSound = speedOfSound * 60.0;
            speedOfSound = speedOfSound / 88.0;
            speedOfSound = speedOfSound * 0.8689755962687;
            return (float)(speedKnots / speedOfSound);
        }
    }

}
