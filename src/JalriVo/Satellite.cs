/*
 * An ActiveUnit that adds only its type, Satellite, which QuerySignatures passes as UnitType to
 * select its rows.
 */
namespace JalriVo
{
    public sealed class Satellite : ActiveUnit
    {
        public Satellite(ref Scenario theScen, string theGUID = null)
            : base(ref theScen, theGUID)
        {
        }

        public override GlobalVariables.EActiveUnitType GetActiveUnitType()
        {
            return GlobalVariables.EActiveUnitType.Satellite;
        }
    }
}
