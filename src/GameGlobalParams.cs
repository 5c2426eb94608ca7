/*
 * Holds game tuning constants and the shop's coin prices. Only DefaultRocketTurnSpeed is writable,
 * which lets the debug slider change it at runtime.
 */
using System.Collections.Generic;
using UnityEngine;

public static class GameGlobalParams
{
    public static readonly float DefaultHeroSpeed = 3.8f;
    public static readonly float DefaultHeroTurnSpeed = 336;

    /// <summary>
    /// Static field initializers run in textual order, so DefaultHeroSpeed must stay above this
    /// line or this would read 0; 3.8 * 1.175 gives 4.465.
    /// </summary>
    public static readonly float DefaultRocketSpeed = DefaultHeroSpeed * 1.175f;
    public static float DefaultRocketTurnSpeed = 67.85715f;

    public static readonly float OxygenDefaultValue = 20;
    public static readonly float CoinDefaultSpeed = 4;

    public static readonly float OxygenFromBubble = 40;
    public static readonly int CylindersInBigPack = 10;
    public static readonly int OxygenFromCylinder = 20;

    public static readonly float BubblesSpawnTimespan = 8;

    public static readonly float MetersPerUnit = 4f;
    public static float MetersToUnits(float meters)
    {
        // At four meters per unit, 10 meters becomes 2.5 units, and UnitsToMeters(2.5) gives 10
        // back.
        return meters / MetersPerUnit;
    }
    public static float UnitsToMeters(float units)
    {
        return units * MetersPerUnit;
    }

    public static class ShopPrices
    {
        private static readonly Dictionary<Product, int> coinsPerProduct = new Dictionary<Product, int>
        {
            {Product.CylinderUpgrade,  400},
            {Product.RotaryEngine,     400},
            {Product.Cylinder,         50},
            {Product.CylindersBigPack, 250},
            {Product.ExtraLifesPack,   250},
        };

        /// <summary>
        /// Skin1 costs 0 coins and matches DefaultShipSkin below.
        /// </summary>
        private static readonly Dictionary<ShipSkin, int> coinsPerShipSkin = new Dictionary<ShipSkin, int>
        {
            {ShipSkin.Skin1,    0},
            {ShipSkin.Skin2,    750},
            {ShipSkin.Skin3,    1500},
        };

        /// <summary>
        /// A product with no listed price gives null rather than an exception, so callers must
        /// check HasValue before using the price.
        /// </summary>
        public static int? GetCoinsPrice(Product product)
        {
            return coinsPerProduct.ContainsKey(product) ? coinsPerProduct[product] : (int?)null;
        }
        public static int? GetCoinsPrice(ShipSkin skin)
        {
            return coinsPerShipSkin.ContainsKey(skin) ? coinsPerShipSkin[skin] : (int?)null;
        }
    }

    public static readonly int LifesInLifesPackCount = 10;
    public static readonly int ExtraLifesStartCount = 3;

    public static readonly float RotaryEngineEffectMultiplier = 1.33f;
    public static readonly float CylinderUpgradeOxygenMult = 1.5f;

    public static readonly ShipSkin DefaultShipSkin = ShipSkin.Skin1;
}
