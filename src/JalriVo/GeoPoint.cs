/*
 * Holds a longitude, latitude and altitude. Each setter folds out-of-range coordinates back with a
 * Math2 helper and turns NaN into 0. Geopoint_Struct is a plain value form with the same three
 * fields.
 */
using System.Text;
using Microsoft.VisualBasic;

namespace JalriVo
{
    public class GeoPoint : Base, BELREREX.InterfaceGeoPoint
    {
        private double fLon;
        private double fLat;
        private float fAlt;

        private StringBuilder stringBuilder;

        public double GetLongitude()
        {
            return fLon;
        }

        public void SetLongitude(double value)
        {
            // NaN fails both range comparisons, so it skips the Math2 call and is caught by the
            // NaN check below.
            if (value > 180 || value < -180)
                value = Math2.LongitudePM180(ref value);
            if (double.IsNaN(value))
            {
                value = 0;
            }
            fLon = value;
        }

        public double GetLatitude()
        {
            return fLat;
        }

        public void SetLatitude(double value)
        {
            if (value > 90 || value < -90)
                value = Math2.LatitudePM90(ref value);
            if (double.IsNaN(value))
            {
                value = 0;
            }
            fLat = value;
        }

        public float GetAltitude()
        {
            return fAlt;
        }

        /// <summary>
        /// Altitude is stored exactly as given, with no range or NaN check.
        /// </summary>
        public void SetAltitude(float value)
        {
            fAlt = value;
        }
    }

    public struct Geopoint_Struct
    {
        public double fLongitude;
        public double fLatitude;
        public float fAltitude;

        public Geopoint_Struct(double _fLongitude, double _fLatitude)
        {
            // Resetting the whole struct first leaves fAltitude at 0, since this constructor does
            // not take it.
            this = new Geopoint_Struct();
            fLongitude = _fLongitude;
            fLatitude = _fLatitude;
        }
    }
}
