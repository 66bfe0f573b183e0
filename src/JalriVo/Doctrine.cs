using System.Collections.Generic;

namespace JalriVo
{
    /// <summary>
    /// The doctrine of a unit, made in both ActiveUnit constructors.
    /// </summary>
    public sealed class Doctrine
    {
        /// <summary>
        /// A weapon release authorisation option (ArrayOperate.AddWRAOption). Nothing reads one yet.
        /// </summary>
        public sealed class WRAOption
        {
        }

        private ActiveUnit mActiveUnit;

        private List<ActiveUnit> listUnits;

        public Doctrine(ActiveUnit activeUnit, ref List<ActiveUnit> units)
        {
            mActiveUnit = activeUnit;
            listUnits = units;
        }
    }
}
