namespace JalriVo
{
    /// <summary>
    /// One signature of a unit, as a row of the database's Signatures table holds it: its kind and
    /// its value seen from the front, side, rear and top.
    /// </summary>
    public sealed class XSection
    {
        public enum ESignatureType : short
        {
            Visual,
            Infrared,
            Radar,
            Sonar
        }

        public ESignatureType eType;

        public float fFront;

        public float fSide;

        public float fRear;

        public float fTop;
    }
}
