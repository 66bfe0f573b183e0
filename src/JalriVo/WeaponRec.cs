namespace JalriVo
{
    /// <summary>
    /// An entry of a weapon's weapon list (Weapon.GetWeaponRecList). Nothing reads one yet.
    /// </summary>
    public sealed class WeaponRec
    {
    }
}
