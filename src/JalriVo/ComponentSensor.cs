namespace JalriVo
{
    public sealed class ComponentSensor : PlatformComponent
    {
        /// <summary>
        /// Stored as its number in the Type column of the database's Sensor table.
        /// </summary>
        public enum Sensor_Type : short
        {
            Radar,
            Infrared,
            LaserSpotTracker,
            SemiActive,
            LaserDesignator,
            Visual,
            ESM,
            ActiveSonar,
            PassiveSonar,
            MineSweep
        }

        public Sensor_Type eSensorType;

        public ComponentSensor(ActiveUnit activeUnit, int dbid, string name, Sensor_Type sensorType)
            : base(activeUnit)
        {
            DBID = dbid;
            Name = name;
            eSensorType = sensorType;
        }

        public bool IsSonar()
        {
            return eSensorType == Sensor_Type.ActiveSonar || eSensorType == Sensor_Type.PassiveSonar;
        }

        /// <summary>
        /// Mine-clearing gear: ActiveUnit.GetSensorArr leaves it out, GetSensorList lists it.
        /// </summary>
        public bool IsDeMine()
        {
            return eSensorType == Sensor_Type.MineSweep;
        }

        /// <summary>
        /// True for the kinds that emit: radar, laser designator and active sonar.
        /// </summary>
        public bool CanBeActive()
        {
            return eSensorType == Sensor_Type.Radar || eSensorType == Sensor_Type.LaserDesignator || eSensorType == Sensor_Type.ActiveSonar;
        }
    }
}
