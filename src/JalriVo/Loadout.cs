namespace JalriVo
{
    /// <summary>
    /// What an aircraft carries on a sortie; Aircraft takes its cargo from it.
    /// </summary>
    public sealed class Loadout
    {
        /// <summary>
        /// const_1 to const_7 (2001 to 2007) are the air-to-air roles
        /// (Aircraft.WinchesterShotgunDescription).
        /// </summary>
        public enum ELoadoutRole : short
        {
            const_0 = 1001,
            const_1 = 2001,
            const_2,
            const_3,
            const_4,
            const_5,
            const_6,
            const_7
        }

        public CargoType eCargoType;

        public float fCargo_Mass;

        public float fCargo_Crew;

        public float fCargo_Area;
    }
}
