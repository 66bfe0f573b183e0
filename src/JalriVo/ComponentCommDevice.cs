/*
 * A component built from a CommDevice row: its owning unit, database id and name.
 */
namespace JalriVo
{
    public sealed class ComponentCommDevice : PlatformComponent
    {
        public ComponentCommDevice(ActiveUnit activeUnit, int dbid, string name)
            : base(activeUnit)
        {
            DBID = dbid;
            Name = name;
        }
    }
}
