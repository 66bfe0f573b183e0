/*
 * Creates a unit's rudder component with the fixed name Rudder.
 */
namespace JalriVo
{
  public sealed class ComponentRudder : PlatformComponent
  {
    public ComponentRudder(ActiveUnit activeUnit)
      : base(activeUnit)
    {
      this.Name = "Rudder";
    }
  }
}
