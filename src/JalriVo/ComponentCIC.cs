/*
 * A named component attached to a unit that adds nothing to PlatformComponent beyond setting its
 * Name.
 */
namespace JalriVo
{
    public sealed class ComponentCIC : PlatformComponent
    {
        public ComponentCIC(ActiveUnit activeUnit, string name)
            : base(activeUnit)
        {
            Name = name;
        }
    }
}
