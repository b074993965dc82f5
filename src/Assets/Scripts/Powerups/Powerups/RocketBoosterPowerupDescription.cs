/*
 * Shop-only rocket variant. It takes its name, icon, fly distance and cost from subclasses, uses
 * the rocket2 part, has no linked upgrade, and states the distance in its shop text, for example
 * "rocket forward 300 meters from the start!".
 */
using UnityEngine;
using Upgrades.Descriptions;

namespace Powerups
{
    public abstract class RocketBoosterPowerupDescription : RocketPowerupDescription
    {
        public RocketBoosterPowerupDescription(int id, string name, string iconName, int distance, int cost) : base(id)
        {
            this.name = name;
            this.iconName = iconName;
            this.availableInGame = false;
            SetPurchasableCost(cost);
            this.defaultDistance = distance;
            shopBooster = new ShopBoosterComponent("rocket forward " + this.defaultDistance + " meters from the start!");
            linkedUpgradeDescription = null;
            rocketPartName = "rocket2";
        }
    }
}
