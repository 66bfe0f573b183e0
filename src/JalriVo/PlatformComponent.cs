namespace JalriVo
{
    /// <summary>
    /// Base of every component of a unit. A component knows the unit it belongs to, which changes
    /// when it is moved to another unit (Carrier.AddMagazine).
    /// </summary>
    public abstract class PlatformComponent : Base
    {
        public enum EComponentStatus : byte
        {
            Operational,
            Destroyed
        }

        public int DBID;

        public EComponentStatus eComponentStatus;

        private ActiveUnit mActiveUnit;

        protected PlatformComponent(ActiveUnit activeUnit)
        {
            SetActiveUnit(activeUnit);
        }

        public ActiveUnit GetActiveUnit()
        {
            return mActiveUnit;
        }

        public void SetActiveUnit(ActiveUnit activeUnit)
        {
            mActiveUnit = activeUnit;
        }

        public virtual EComponentStatus ComponentStatus()
        {
            return eComponentStatus;
        }
    }
}
