-- The library's database: only the tables and columns that JalriVo.DAL.DBFunctions reads.
-- Type columns hold the number of the enum they name (Weapon.EWeaponType, ComponentSensor.Sensor_Type,
-- Warhead.EWarheadType, XSection.ESignatureType, GlobalVariables.EActiveUnitType). Flags are 0 or 1.
-- Rows of a weapon's lists are read in the order they were added.

CREATE TABLE IF NOT EXISTS Weapon (
    ID INTEGER PRIMARY KEY,
    Name TEXT NOT NULL DEFAULT '',
    Type INTEGER NOT NULL DEFAULT 1001,
    Length REAL NOT NULL DEFAULT 0,
    CruiseAltitude REAL NOT NULL DEFAULT 0,
    AirRangeMax REAL NOT NULL DEFAULT 0,
    AirRangeMin REAL NOT NULL DEFAULT 0,
    SurfaceRangeMax REAL NOT NULL DEFAULT 0,
    SurfaceRangeMin REAL NOT NULL DEFAULT 0,
    LandRangeMax REAL NOT NULL DEFAULT 0,
    LandRangeMin REAL NOT NULL DEFAULT 0,
    SubsurfaceRangeMax REAL NOT NULL DEFAULT 0,
    SubsurfaceRangeMin REAL NOT NULL DEFAULT 0,
    IlluminateAtLaunch INTEGER NOT NULL DEFAULT 0,
    TerminalIllumination INTEGER NOT NULL DEFAULT 0,
    BearingOnlyLaunch INTEGER NOT NULL DEFAULT 0,
    INSNavigation INTEGER NOT NULL DEFAULT 0,
    INSGPSNavigation INTEGER NOT NULL DEFAULT 0,
    TERCOMNavigation INTEGER NOT NULL DEFAULT 0,
    AntiAirRearAspect INTEGER NOT NULL DEFAULT 0,
    AntiAirSternChase INTEGER NOT NULL DEFAULT 0,
    AntiAirAllAspect INTEGER NOT NULL DEFAULT 0,
    AntiAirDogfight INTEGER NOT NULL DEFAULT 0,
    TorpedoPatternRunning INTEGER NOT NULL DEFAULT 0,
    TorpedoStraightRunningTimeDetonation INTEGER NOT NULL DEFAULT 0,
    TorpedoStraightRunning INTEGER NOT NULL DEFAULT 0,
    TorpedoWakeHoming INTEGER NOT NULL DEFAULT 0,
    BallisticMissileRocketBooster INTEGER NOT NULL DEFAULT 0
);

-- PayloadWeaponID: the weapon that a warhead of type Weapon carries.
CREATE TABLE IF NOT EXISTS Warhead (
    ID INTEGER PRIMARY KEY,
    Name TEXT NOT NULL DEFAULT '',
    Type INTEGER NOT NULL DEFAULT 0,
    Caliber INTEGER NOT NULL DEFAULT 1001,
    ExpType INTEGER NOT NULL DEFAULT 0,
    PayloadWeaponID INTEGER NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS Sensor (
    ID INTEGER PRIMARY KEY,
    Name TEXT NOT NULL DEFAULT '',
    Type INTEGER NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS CommDevice (
    ID INTEGER PRIMARY KEY,
    Name TEXT NOT NULL DEFAULT ''
);

CREATE TABLE IF NOT EXISTS WeaponWarheads (
    WeaponID INTEGER NOT NULL,
    WarheadID INTEGER NOT NULL
);

-- The weapon's own seekers.
CREATE TABLE IF NOT EXISTS WeaponSensors (
    WeaponID INTEGER NOT NULL,
    SensorID INTEGER NOT NULL
);

-- The sensors of the launching unit that illuminate the target for the weapon.
CREATE TABLE IF NOT EXISTS WeaponIlluminators (
    WeaponID INTEGER NOT NULL,
    SensorID INTEGER NOT NULL
);

-- The weapon's data links.
CREATE TABLE IF NOT EXISTS WeaponCommDevices (
    WeaponID INTEGER NOT NULL,
    CommDeviceID INTEGER NOT NULL
);

CREATE TABLE IF NOT EXISTS WeaponTargets (
    WeaponID INTEGER PRIMARY KEY,
    SurfaceVessel INTEGER NOT NULL DEFAULT 0,
    Submarine INTEGER NOT NULL DEFAULT 0,
    Aircraft INTEGER NOT NULL DEFAULT 0,
    Missile INTEGER NOT NULL DEFAULT 0,
    Satellite INTEGER NOT NULL DEFAULT 0,
    Radar INTEGER NOT NULL DEFAULT 0,
    Runway INTEGER NOT NULL DEFAULT 0,
    LandStructureSoft INTEGER NOT NULL DEFAULT 0,
    LandStructureHardened INTEGER NOT NULL DEFAULT 0,
    Torpedo INTEGER NOT NULL DEFAULT 0,
    Mine INTEGER NOT NULL DEFAULT 0,
    Helicopter INTEGER NOT NULL DEFAULT 0,
    MobileTargetSoft INTEGER NOT NULL DEFAULT 0,
    MobileTargetHardened INTEGER NOT NULL DEFAULT 0,
    UnderwaterStructure INTEGER NOT NULL DEFAULT 0,
    FixedSite INTEGER NOT NULL DEFAULT 0,
    AirBase INTEGER NOT NULL DEFAULT 0,
    CRAM INTEGER NOT NULL DEFAULT 0
);

-- UnitType and UnitDBID name the unit class and its row.
CREATE TABLE IF NOT EXISTS Signatures (
    UnitType INTEGER NOT NULL,
    UnitDBID INTEGER NOT NULL,
    Type INTEGER NOT NULL DEFAULT 0,
    Front REAL NOT NULL DEFAULT 0,
    Side REAL NOT NULL DEFAULT 0,
    Rear REAL NOT NULL DEFAULT 0,
    Top REAL NOT NULL DEFAULT 0
);

-- Texts of the winchester and shotgun codes that Aircraft.WinchesterShotgunDescription does not
-- hold itself.
CREATE TABLE IF NOT EXISTS LoadoutWinchesterShotgun (
    ID INTEGER PRIMARY KEY,
    Description TEXT NOT NULL DEFAULT ''
);
