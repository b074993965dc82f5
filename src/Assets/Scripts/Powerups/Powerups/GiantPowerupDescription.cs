/*
 * Giant powerup definition: it lasts 6 seconds, can appear in game, links to
 * GiantPowerupUpgradeDescription, and finds or adds a GiantPowerup component on the player object.
 */
using Upgrades;
using Upgrades.Descriptions;
using UnityEngine;

namespace Powerups
{
    public class GiantPowerupDescription : PowerupDescription
    {
        public GiantPowerupDescription(int id) : base(id)
        {
            // A non-zero duration makes IsPermanent return false.
            duration = 6.0f;
            name = "PowerupInvincibleName";
            iconName = "powerup_invincibility";
            availableInGame = true;
            linkedUpgradeDescription = UpgradeDatabase.GetUpgradeDescription<GiantPowerupUpgradeDescription>();
        }

        public override ActivePowerup AddActivePowerupComponent(GameObject gameObject)
        {
            return gameObject.AddComponent<GiantPowerup>();
        }

        public override ActivePowerup GetActivePowerupComponent(GameObject gameObject)
        {
            return gameObject.GetComponent<GiantPowerup>();
        }
    }
}
