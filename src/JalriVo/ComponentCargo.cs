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

        public object method_25()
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

        public override void GenID()
        {
            switch (GetCurrentType())
            {
                case ECurrentType.const_2:
                    ((Weapon)method_25()).GenID();
                    break;
                case ECurrentType.const_1:
                    ((ComponentMount)method_25()).GenID();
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
