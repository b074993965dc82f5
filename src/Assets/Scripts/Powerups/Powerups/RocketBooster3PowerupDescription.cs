/*
 * Rocket booster with a fly distance of 1000 and a cost of 1000, both passed to the shared base.
 */
using Upgrades.Descriptions;
using UnityEngine;

namespace Powerups
{
    public class RocketBooster3PowerupDescription : RocketBoosterPowerupDescription
    {
        public RocketBooster3PowerupDescription(int id) : base(id, "PowerupRocket1000Name", "rocketbooster3", 1000, 1000)
        {
        }
    }
}
