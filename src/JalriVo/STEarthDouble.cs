namespace JalriVo
{
    /// <summary>
    /// An angle in radians on the earth's sphere (Math2.NauticalMilesToDegree).
    /// </summary>
    public struct STEarthDouble
    {
        public double fRadian;

        public static STEarthDouble Clone(double radian)
        {
            STEarthDouble result = default(STEarthDouble);
            result.fRadian = radian;
            return result;
        }

        public double RadianToDegree()
        {
            return fRadian * 57.2957795130823;
        }
    }
}
