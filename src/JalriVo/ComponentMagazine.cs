/*
 * A named component with no database id, so its DBID stays at zero.
 */
namespace JalriVo
{
    public sealed class ComponentMagazine : PlatformComponent
    {
        public ComponentMagazine(ActiveUnit activeUnit, string name)
            : base(activeUnit)
        {
            Name = name;
        }
    }
}
