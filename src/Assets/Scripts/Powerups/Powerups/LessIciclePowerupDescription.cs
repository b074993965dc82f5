/*
 * Icicle-reduction definition: it is permanent because its duration is zero, costs 600, is offered
 * as a shop booster, and is backed by a LessIciclePowerup component.
 */
using UnityEngine;

namespace Powerups
{
    public class LessIciclePowerupDescription : PowerupDescription
    {
        public int percentLess;
        
        public LessIciclePowerupDescription(int id) : base(id)
        {
            duration = 0.0f;
            name = "PowerupLessIciclesName";
            iconName = "icicles";
            availableInGame = false;
            SetPurchasableCost(600);

            percentLess = 50;
            // The text is built once from percentLess, giving "icicles are 50% less likely to
            // spawn"; later changes to percentLess don't update it.
            shopBooster = new ShopBoosterComponent("icicles are " + percentLess + "% less likely to spawn");
        }

        public override ActivePowerup AddActivePowerupComponent(GameObject gameObject)
        {
            return gameObject.AddComponent<LessIciclePowerup>();
        }

        public override ActivePowerup GetActivePowerupComponent(GameObject gameObject)
        {
            return gameObject.GetComponent<LessIciclePowerup>();
        }
    }
}
