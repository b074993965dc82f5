/*
 * In-game rocket ride definition: it flies 200 by default, links to
 * RocketBoostPowerupUpgradeDescription, uses the rocket part, and creates a RocketPowerup
 * component.
 */
using Upgrades;
using Upgrades.Descriptions;
using UnityEngine;

namespace Powerups
{
    public class RocketPowerupDescription : PowerupDescription
    {
        public float defaultDistance;

        public string rocketPartName;

        public RocketPowerupDescription(int id) : base(id)
        {
            duration = 0.0f;
            name = "PowerupRocketRideName";
            iconName = "powerup_rocket";
            availableInGame = true;
            defaultDistance = 200.0f;
            linkedUpgradeDescription = UpgradeDatabase.GetUpgradeDescription<RocketBoostPowerupUpgradeDescription>();
            rocketPartName = "rocket";
        }

        /// <summary>
        /// Overridden because the zero duration would otherwise count as permanent; RocketPowerup
        /// ends by distance flown instead.
        /// </summary>
        public override bool IsPermanent()
        {
            return false;
        }

        public override ActivePowerup AddActivePowerupComponent(GameObject gameObject)
        {
            return gameObject.AddComponent<RocketPowerup>();
        }

        public override ActivePowerup GetActivePowerupComponent(GameObject gameObject)
        {
            return gameObject.GetComponent<RocketPowerup>();
        }
    }
}
