/*
 * One fuel store: its kind, a maximum held as an int and a current quantity held as a float. The
 * constructor stores all three as given.
 */
namespace JalriVo
{
    public sealed class FuelRec
    {
        /// <summary>
        /// The names are spelled as ComponentEngine.AcceptsFuel spells them.
        /// </summary>
        public enum EFuelType : short
        {
            DieselFuel,
            OilFuel,
            GasFuel,
            AviationFuel,
            RocketFuel,
            WeaponCoast,
            AirIndepedent,
            Battery
        }

        public EFuelType eFuelType;

        public int nMaxQuantity;

        public float fCurrentQuantity;

        public FuelRec(EFuelType fuelType, int maxQuantity, float currentQuantity)
        {
            eFuelType = fuelType;
            nMaxQuantity = maxQuantity;
            fCurrentQuantity = currentQuantity;
        }
    }
}
