/*
 * Checks the degree-based helpers of Math2 and MathCoordEx and the two point types: trigonometry
 * in degrees, wrapping of headings, latitudes and longitudes, the scale of 60 nautical miles per
 * degree, distances and headings, and how setters treat out-of-range and NaN input.
 */
using JalriVo;
using Xunit;

namespace Tests
{
    public class GeometryTests
    {
        [Fact]
        public void Math2_DegreesHeadingsAndWrapping()
        {
            Assert.Equal(1.0, Math2.TanDegree(45.0), 9);
            Assert.Equal(0.5, Math2.SinDegree(30.0), 9);
            Assert.Equal(0.5, Math2.CosDegree(60.0), 9);
            Assert.Equal(180.0, Math2.AcosDegree(-1.0));
            Assert.Equal(90.0, Math2.AcosDegree(0.0), 9);
            // Angles wrap into the range from 0 up to but not including 360, so 360 itself becomes
            // 0.
            Assert.Equal(270.0, Math2.NormalizeDegrees(-90.0));
            Assert.Equal(10.0, Math2.NormalizeDegrees(370.0));
            Assert.Equal(0.0, Math2.NormalizeDegrees(360.0));
            Assert.Equal(350f, Math2.Heading360(-10f));
            Assert.Equal(0f, Math2.Heading360(360f));
            double latitude = 100.0;
            // A latitude past a pole folds back, so 100 becomes 80 and -100 becomes -80.
            Assert.Equal(80.0, Math2.LatitudePM90(ref latitude));
            latitude = -100.0;
            Assert.Equal(-80.0, Math2.LatitudePM90(ref latitude));
            double longitude = 190.0;
            // Longitudes wrap by 360, so 190 becomes -170 and -190 becomes 170.
            Assert.Equal(-170.0, Math2.LongitudePM180(ref longitude));
            longitude = -190.0;
            Assert.Equal(170.0, Math2.LongitudePM180(ref longitude));
            longitude = -180.0;
            Assert.Equal(0.0, Math2.LongitudePM180(ref longitude));
        }

        [Fact]
        public void Math2_NauticalMilesToDegree()
        {
            Assert.Equal(1.0, Math2.NauticalMilesToDegree(60.0), 2);
            Assert.Equal(0.0, Math2.NauticalMilesToDegree(0.0));
        }

        [Fact]
        public void Math2_DistanceAndHeading()
        {
            // The arguments are the latitude and then the longitude of each point, and one degree
            // of latitude is 60 nautical miles.
            Assert.Equal(60.0, Math2.DistanceHoriz(0.0, 0.0, 1.0, 0.0), 2);
            // Headings are compass bearings: due east is 90, due north is 0, and a point to the
            // south-west is 225.
            Assert.Equal(90f, Math2.CalcHeading(0.0, 0.0, 0.0, 1.0), 3);
            Assert.Equal(0f, Math2.CalcHeading(0.0, 0.0, 1.0, 0.0), 3);
            Assert.Equal(225.0, Math2.CalcHeading(0.0, 0.0, -0.01, -0.01), 1);
        }

        [Fact]
        public void DistanceHoriz_FallsBackForPointsTheCosineFormulaCannotTellApart()
        {
            // 1e-7 degree is about 1.1 cm north and 1.1 cm east: the cosine formula rounds to 0.
            float distance = Math2.DistanceHoriz(10.0, 20.0, 10.0000001, 20.0000001);
            // The fallback treats the points as flat: 60 nautical miles per degree north, and per
            // degree east scaled by the cosine of the latitude, combined by Pythagoras.
            double expected = 1e-7 * 60.0 * System.Math.Sqrt(1.0 + Math2.CosDegree(10.0) * Math2.CosDegree(10.0));
            Assert.Equal(expected, distance, 9);
            Assert.True(distance > 0f);

            // A change in latitude alone falls back too.
            Assert.Equal(1e-7 * 60.0, Math2.DistanceHoriz(10.0, 20.0, 10.0000001, 20.0), 9);

            MathCoordEx.STCoor2 point = new MathCoordEx.STCoor2(10.0, 20.0);
            Assert.Equal(60.0, MathCoordEx.Distance(point, new MathCoordEx.STCoor2(11.0, 20.0), 0.0, 0.0), 6);
            // The points coincide, so the 1.0 comes from the last two arguments, which differ by
            // 1852, the number of metres in one nautical mile.
            Assert.Equal(1.0, MathCoordEx.Distance(point, point, 0.0, 1852.0), 9);
        }

        [Fact]
        public void GeoPointAndUnit_WrapRangesAndKeepNaNOut()
        {
            GeoPoint point = new GeoPoint();
            point.SetLatitude(100.0);
            point.SetLongitude(190.0);
            Assert.Equal(80.0, point.GetLatitude());
            Assert.Equal(-170.0, point.GetLongitude());
            // NaN sets a GeoPoint coordinate to 0.
            point.SetLatitude(double.NaN);
            point.SetLongitude(double.NaN);
            Assert.Equal(0.0, point.GetLatitude());
            Assert.Equal(0.0, point.GetLongitude());

            Unit unit = new Unit();
            unit.SetLatitude(null, -95.0);
            unit.SetLongitude(null, 200.0);
            Assert.Equal(-85.0, unit.GetLatitude());
            Assert.Equal(-160.0, unit.GetLongitude());
            // A Unit ignores NaN and keeps its previous position.
            unit.SetLatitude(null, double.NaN);
            unit.SetLongitude(null, double.NaN);
            Assert.Equal(-85.0, unit.GetLatitude());
            Assert.Equal(-160.0, unit.GetLongitude());

            unit.SetLatitude(null, 1.0);
            unit.SetLongitude(null, 0.0);
            // The point was reset to 0, 0 above, so one degree of latitude apart gives 60.
            Assert.Equal(60.0, unit.DistanceHoriz(point), 2);
        }
    }
}
