namespace JalriVo
{
    /// <summary>
    /// A warhead of a weapon. One of type Weapon carries another weapon, named by its database id
    /// in nPayloadWeaponID.
    /// </summary>
    public sealed class Warhead : PlatformComponent
    {
        /// <summary>
        /// Stored as its number in the Type column of the database's Warhead table.
        /// </summary>
        public enum EWarheadType : short
        {
            Incendiary,
            SuperFrag,
            Fragmentation_ABM,
            Weapon,
            Nuclear,
            HEAT,
            Cluster_AT,
            Fragmentation,
            ContinuousRod,
            Cluster_AP,
            Laser_COIL,
            Laser_DeuteriumFluoride,
            Laser_SolidStateFiber,
            Laser_CarbonDioxide,
            ArmorPiercing,
            HardTargetPenetrator,
            LongRodPenetrator,
            SemiAP,
            HE_BlastFrag,
            DepthCharge,
            Torpedo,
            Cluster_SmartSubs
        }

        public enum EWarheadCaliber : short
        {
            None = 1001,
            const_1 = 2001,
            const_2,
            const_3,
            const_4
        }

        /// <summary>
        /// Any value not named here takes the default branch of Weapon.GetDamagePercent.
        /// </summary>
        public enum EExpType : short
        {
            const_47 = 47,
            const_48,
            const_49,
            const_54 = 54
        }

        public EWarheadType eWarheadType;

        public EWarheadCaliber eWarheadCaliber;

        public EExpType eExpType;

        public int nPayloadWeaponID;

        private Weapon mPayloadWeapon;

        public Warhead(ActiveUnit activeUnit, int dbid, string name)
            : base(activeUnit)
        {
            DBID = dbid;
            Name = name;
        }

        /// <summary>
        /// The weapon that a warhead of type Weapon carries, built from the database once; null
        /// for any other type.
        /// </summary>
        public Weapon GetPayloadWeapon(Scenario scenario)
        {
            if (eWarheadType != EWarheadType.Weapon)
            {
                return null;
            }
            if (mPayloadWeapon == null)
            {
                mPayloadWeapon = scenario.NewWeapon(nPayloadWeaponID);
            }
            return mPayloadWeapon;
        }

        /// <summary>
        /// True when the warhead carries a re-entry or hypersonic glide vehicle.
        /// </summary>
        public bool CarriesRVOrHGV(Scenario scenario)
        {
            Weapon payload = GetPayloadWeapon(scenario);
            return payload != null && payload.IsRVOrHGV();
        }
    }
}
