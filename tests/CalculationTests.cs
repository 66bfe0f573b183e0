/*
 * Checks three pieces of arithmetic that need no database: Mach numbers from altitude and speed,
 * decibel conversion both ways, and the array helpers that grow or join arrays of sensors and
 * options.
 */
using System;
using BELREREX;
using JalriVo;
using Xunit;

namespace Tests
{
    public class CalculationTests
    {
        [Fact]
        public void ComputeMach_UsesTheTemperatureOfTheAltitudeBand()
        {
            // About 661.7 knots is the speed of sound at sea level; 573.6 in the stratosphere.
            Assert.Equal(1.0, AngleCalc.ComputeMach(0.0, 661.7), 2);
            Assert.Equal(1.0, AngleCalc.ComputeMach(15000.0, 573.6), 2);
            // Both altitudes lie in the band where the temperature stays the same, so the same
            // speed gives the same Mach number at each.
            Assert.Equal(AngleCalc.ComputeMach(12000.0, 500.0), AngleCalc.ComputeMach(20000.0, 500.0));
        }

        [Fact]
        public void DecibelValue_ConvertsToAndFromLinear()
        {
            SatelliteScan.DecibelValue value = new SatelliteScan.DecibelValue();
            // A new value holds 0 dB, which is 1 in linear terms; SetFromLinear takes 10·log10 of
            // its input, so 100 becomes 20 dB, 0 becomes negative infinity and a negative input
            // gives NaN.
            Assert.Equal(1.0, value.ToLinear());
            value.SetFromLinear(100.0);
            Assert.Equal(20.0, value.Decibels, 9);
            Assert.Equal(100.0, value.ToLinear(), 9);
            value.SetFromLinear(0.0);
            Assert.True(double.IsNegativeInfinity(value.Decibels));
            value.SetFromLinear(-1.0);
            Assert.True(double.IsNaN(value.Decibels));
        }

        [Fact]
        public void ArrayOperate_GrowsByOneAndMergesInOrder()
        {
            Scenario scenario = new Scenario("unused");
            Aircraft aircraft = new Aircraft(ref scenario);
            ComponentSensor radar = new ComponentSensor(aircraft, 1, "Radar", ComponentSensor.Sensor_Type.Radar);
            ComponentSensor infrared = new ComponentSensor(aircraft, 2, "IR", ComponentSensor.Sensor_Type.Infrared);
            ComponentSensor[] first = new ComponentSensor[0];
            ArrayOperate.AddComponentSensor(ref first, radar);
            ComponentSensor[] second = new ComponentSensor[] { infrared };
            Assert.Equal(new[] { radar, infrared }, ArrayOperate.MergeComponentSensor(ref first, ref second));
            // Merging returns a new array with first's items and then second's, and leaves first
            // at the one item AddComponentSensor gave it.
            Assert.Single(first);

            Doctrine.WRAOption[] options = new Doctrine.WRAOption[0];
            ArrayOperate.AddWRAOption(ref options, new Doctrine.WRAOption());
            // A null option is appended like any other item and takes up a slot.
            ArrayOperate.AddWRAOption(ref options, null);
            Assert.Equal(2, options.Length);
            Assert.Null(options[1]);

            FuelRec[] fuelRecs = null;
            // The array passed by reference must already exist; a null one throws instead of being
            // created.
            Assert.Throws<NullReferenceException>(() => ArrayOperate.AddFuelRec(ref fuelRecs, null));
        }
    }
}
