/*
 * Models an engine component of a unit, holding its propulsion type, altitude bands and a
 * hypothetical flag, and maps each propulsion type to the single fuel type it can burn. The
 * constructor leaves AltBands empty, so callers fill it afterwards.
 */
namespace JalriVo
{
  public sealed class ComponentEngine : PlatformComponent
  {
    public ComponentEngine.EPropulsionType ePropulsionType;
    /// <summary>
    /// The constructor sets this to an empty array rather than null, so it can be iterated without
    /// a null check.
    /// </summary>
    public AltBand[] AltBands;
    public bool bHypothetical;

    public override void GenID() => base.GenID();

    /// <summary>
    /// Returns true only when fuelType is the one fuel matched to this engine's propulsion type;
    /// for example, a turboprop accepts AviationFuel and nothing else.
    /// </summary>
    public bool AcceptsFuel(FuelRec.EFuelType fuelType)
    {
      switch (this.ePropulsionType)
      {
        case ComponentEngine.EPropulsionType.eDiesel:
          return fuelType == FuelRec.EFuelType.DieselFuel;
        case ComponentEngine.EPropulsionType.eSteam:
          return fuelType == FuelRec.EFuelType.OilFuel;
        case ComponentEngine.EPropulsionType.eGasTurbine:
          return fuelType == FuelRec.EFuelType.GasFuel;
        case ComponentEngine.EPropulsionType.eTurbojet:
        case ComponentEngine.EPropulsionType.eTurbofan:
        case ComponentEngine.EPropulsionType.eTurboprop:
        case ComponentEngine.EPropulsionType.eHeloTurboshaft:
          return fuelType == FuelRec.EFuelType.AviationFuel;
        case ComponentEngine.EPropulsionType.eRocket:
          return fuelType == FuelRec.EFuelType.RocketFuel;
        // Torpedo engines take the same RocketFuel as rockets.
        case ComponentEngine.EPropulsionType.eTorpedoEngine:
          return fuelType == FuelRec.EFuelType.RocketFuel;
        case ComponentEngine.EPropulsionType.eWeaponCoast:
          return fuelType == FuelRec.EFuelType.WeaponCoast;
        case ComponentEngine.EPropulsionType.eAirIndependent:
          return fuelType == FuelRec.EFuelType.AirIndepedent;
        case ComponentEngine.EPropulsionType.eElectric:
          return fuelType == FuelRec.EFuelType.Battery;
        // ePiston, eNuclear, eNone and any unlisted value accept no fuel at all.
        default:
          return false;
      }
    }

    public ComponentEngine(
      ActiveUnit activeUnit,
      int dbid,
      string name,
      ComponentEngine.EPropulsionType propulsionType)
      : base(activeUnit)
    {
      this.AltBands = new AltBand[0];
      this.DBID = dbid;
      this.Name = name;
      this.ePropulsionType = propulsionType;
    }

    /// <summary>
    /// Stored as a short, with values grouped by their thousands digit into families of related
    /// engine kinds.
    /// </summary>
    public enum EPropulsionType : short
    {
      eNone = 1001,
      eTurbojet = 2001,
      eTurbofan = 2002,
      eTurboprop = 2003,
      ePiston = 2004,
      eHeloTurboshaft = 2005,
      eDiesel = 3001,
      eSteam = 3002,
      eGasTurbine = 3003,
      eNuclear = 3004,
      eElectric = 4001,
      eAirIndependent = 4002,
      eRocket = 5001,
      eTorpedoEngine = 5002,
      eWeaponCoast = 5003,
    }
  }
}
