public enum ShipSkin
{
    Skin1,
    Skin2,
    Skin3,
}
