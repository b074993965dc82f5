/*
 * Ink-splat definition: it is permanent because its duration is zero, costs 500, is not available
 * in game, is sold as a shop booster, and is backed by a RemoveInkPowerup component.
 */
using UnityEngine;

namespace Powerups
{
    public class RemoveInkPowerupDescription : PowerupDescription
    {
        public RemoveInkPowerupDescription(int id) : base(id)
        {
            duration = 0.0f;
            SetPurchasableCost(500);
            name = "PowerupNoInkSplatsName";
            iconName = "no_ink";
            availableInGame = false;
            // Setting shopBooster is what makes availableInShop true.
            shopBooster = new ShopBoosterComponent("ink won't splatter onto the screen by colliding with a octopus");
        }

        public override ActivePowerup AddActivePowerupComponent(GameObject gameObject)
        {
            return gameObject.AddComponent<RemoveInkPowerup>();
        }

        public override ActivePowerup GetActivePowerupComponent(GameObject gameObject)
        {
            return gameObject.GetComponent<RemoveInkPowerup>();
        }
    }
}
