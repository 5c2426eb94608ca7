public enum Product
{
    CylinderUpgrade,
    RotaryEngine,
    Cylinder,
    CylindersBigPack,
    ExtraLifesPack,
}
