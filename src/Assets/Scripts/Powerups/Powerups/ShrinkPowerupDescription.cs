/*
 * Shrink definition: it lasts 10 seconds, appears in game, links to
 * ShrinkPowerupUpgradeDescription, and finds or adds a ShrinkPowerup component.
 */
using Upgrades;
using Upgrades.Descriptions;
using UnityEngine;

namespace Powerups
{
    public class ShrinkPowerupDescription : PowerupDescription
    {
        public ShrinkPowerupDescription(int id) : base(id)
        {
            // A non-zero duration, so IsPermanent returns false.
            duration = 10.0f;
            name = "PowerupMiniMeName";
            iconName = "powerup_mini";
            availableInGame = true;
            linkedUpgradeDescription = UpgradeDatabase.GetUpgradeDescription<ShrinkPowerupUpgradeDescription>();
        }

        public override ActivePowerup AddActivePowerupComponent(GameObject gameObject)
        {
            return gameObject.AddComponent<ShrinkPowerup>();
        }

        public override ActivePowerup GetActivePowerupComponent(GameObject gameObject)
        {
            return gameObject.GetComponent<ShrinkPowerup>();
        }
    }
}
