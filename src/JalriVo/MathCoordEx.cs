using System;

namespace JalriVo
{
    public sealed class MathCoordEx
    {
        public struct STCoor2
        {
            public double fLatitude;

            public double fLongitude;

            public STCoor2(double latitude, double longitude)
            {
                fLatitude = latitude;
                fLongitude = longitude;
            }
        }

        /// <summary>
        /// Distance in nautical miles between two points at the given altitudes in metres. The
        /// ground distance comes from the haversine formula, which unlike the cosine formula of
        /// Math2.DistanceHoriz stays exact for points a few metres apart; 60 nm make one degree,
        /// as there.
        /// </summary>
        public static double Distance(STCoor2 point1, STCoor2 point2, double fAltitude1, double fAltitude2)
        {
            double fSinLat = Math2.SinDegree((point2.fLatitude - point1.fLatitude) / 2.0);
            double fSinLon = Math2.SinDegree((point2.fLongitude - point1.fLongitude) / 2.0);
            double fHaversine = fSinLat * fSinLat + Math2.CosDegree(point1.fLatitude) * Math2.CosDegree(point2.fLatitude) * fSinLon * fSinLon;
            double fGround = STEarthDouble.Clone(2.0 * Math.Asin(Math.Sqrt(Math.Min(1.0, fHaversine)))).RadianToDegree() * 60.0;
            double fHeight = (fAltitude2 - fAltitude1) / 1852.0;
            return Math.Sqrt(fGround * fGround + fHeight * fHeight);
        }
    }
}
