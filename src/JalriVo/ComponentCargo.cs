/*
 * A cargo slot that holds a mount, a weapon or nothing, chosen by eCurrentType: const_1 selects
 * mMount, const_2 selects wWeapon, and const_0 selects neither. GetCurrentObject returns the
 * selected item, and GenID regenerates that item's ID before the slot's own.
 */
namespace JalriVo
{
    public sealed class ComponentCargo : PlatformComponent
    {
        public enum ECurrentType : int
        {
            const_0,
            const_1,
            const_2
        }

        private ECurrentType eCurrentType;

        private ComponentMount mMount;

        private Weapon wWeapon;

        public ECurrentType GetCurrentType()
        {
            return eCurrentType;
        }

        public object GetCurrentObject()
        {
            if (eCurrentType == ECurrentType.const_2)
            {
                return wWeapon;
            }
            if (eCurrentType != ECurrentType.const_1)
            {
                return null;
            }
            return mMount;
        }

        /// <summary>
        /// For const_0 only the slot's own ID is regenerated; otherwise the held item gets a new ID
        /// first.
        /// </summary>
        public override void GenID()
        {
            switch (GetCurrentType())
            {
                case ECurrentType.const_2:
                    ((Weapon)GetCurrentObject()).GenID();
                    break;
                case ECurrentType.const_1:
                    ((ComponentMount)GetCurrentObject()).GenID();
                    break;
            }
            base.GenID();
        }

        public ComponentCargo(ActiveUnit activeUnit)
            : base(activeUnit)
        {
        }
    }
}
