namespace JalriVo
{
    public sealed class ComponentDockFacility : PlatformComponent
    {
        /// <summary>
        /// Only named as a type so far, so it holds no members yet.
        /// </summary>
        public enum EDockingFacilityPhysicalSize : byte
        {
        }

        public ComponentDockFacility(ActiveUnit activeUnit, string name)
            : base(activeUnit)
        {
            Name = name;
        }
    }
}
