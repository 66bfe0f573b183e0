/*
 * One altitude band of an engine, with its altitude limits and up to four speed and
 * fuel-consumption pairs, the last two of which are optional.
 */
namespace JalriVo
{
    public sealed class AltBand
    {
        public float fAltitudeMax;

        public float fAltitudeMin;

        public int nSpeed1;

        public int nSpeed2;

        public long? nSpeed3;

        public long? nSpeed4;

        public float fConsumption1;

        public float fConsumption2;

        public float? fConsumption3;

        public float? fConsumption4;

        /// <summary>
        /// Takes the highest speed slot that is set: nSpeed4, then nSpeed3, then nSpeed2. nSpeed1
        /// is never returned. With nSpeed3 = 600 and nSpeed4 null, the result is 600.
        /// </summary>
        public int GetMaxSpeed()
        {
            if (nSpeed4.HasValue)
            {
                return (int)nSpeed4.Value;
            }
            return nSpeed3.HasValue ? ((int)nSpeed3.Value) : nSpeed2;
        }

        private AltBand()
        {
        }

        public AltBand(float altitudeMax, float altitudeMin)
        {
            fAltitudeMax = altitudeMax;
            fAltitudeMin = altitudeMin;
        }
    }
}
