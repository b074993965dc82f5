/*
 * Extra life definition: it is not available in game, costs 4500, and finds or adds an
 * ExtraLifePowerup component.
 */
using UnityEngine;

namespace Powerups
{
    public class IngameExtraLifePowerupDescription : PowerupDescription
    {
        public IngameExtraLifePowerupDescription(int id) : base(id)
        {
            // A zero duration makes IsPermanent true; no shop booster is set, so availableInShop
            // is false.
            duration = 0.0f;
            name = "PowerupExtraLifeName";
            iconName = "extralife";
            availableInGame = false;
            SetPurchasableCost(4500);
        }

        public override ActivePowerup AddActivePowerupComponent(GameObject gameObject)
        {
            return gameObject.AddComponent<ExtraLifePowerup>();
        }

        public override ActivePowerup GetActivePowerupComponent(GameObject gameObject)
        {
            return gameObject.GetComponent<ExtraLifePowerup>();
        }
    }
}
