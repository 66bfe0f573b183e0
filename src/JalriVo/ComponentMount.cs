using BELREREX;

namespace JalriVo
{
    /// <summary>
    /// A mount carries its own sensors and comm devices, which the unit lists beside its own.
    /// </summary>
    public sealed class ComponentMount : PlatformComponent
    {
        public ComponentCommDevice[] arrCommDevice;

        private ComponentSensor[] arrSensor;

        public ComponentMount(ActiveUnit activeUnit, string name)
            : base(activeUnit)
        {
            Name = name;
            arrCommDevice = new ComponentCommDevice[0];
            arrSensor = new ComponentSensor[0];
        }

        public ComponentSensor[] GetSensorArr()
        {
            return arrSensor;
        }

        public void AddComponentSensor(ComponentSensor sensor)
        {
            ArrayOperate.AddComponentSensor(ref arrSensor, sensor);
        }
    }
}
