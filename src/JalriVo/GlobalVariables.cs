namespace JalriVo
{
    /// <summary>
    /// Enums shared by the unit classes. The last four are only named as types so far, so they
    /// hold no members yet.
    /// </summary>
    public sealed class GlobalVariables
    {
        public enum EActiveUnitType : byte
        {
            None,
            Aircraft,
            Ship,
            Submarine,
            Facility,
            Weapon,
            Satellite
        }

        public enum ETargetVisualSizeClass : byte
        {
            Stealthy,
            VSmall,
            Small,
            Medium,
            Large,
            VLarge
        }

        public enum EArmorRating : byte
        {
            None,
            Armor_Handgun,
            Armor_Rifle,
            Armor_HMG,
            RHA_20mm,
            RHA_25mm,
            RHA_30mm,
            RHA_35mm,
            Light,
            Medium,
            Heavy,
            Special
        }

        public enum EAircraftSizeClass : byte
        {
        }

        public enum ERunwayLengthCode : byte
        {
        }

        public enum EProficiencyLevel : byte
        {
        }

        public enum ETechGenerationClass : byte
        {
        }
    }
}
