/*
 * Rocket booster with a fly distance of 300 and a cost of 300, both passed to the shared base.
 */
using Upgrades.Descriptions;
using UnityEngine;

namespace Powerups
{
    public class RocketBooster1PowerupDescription : RocketBoosterPowerupDescription
    {
        public RocketBooster1PowerupDescription(int id) : base(id, "PowerupRocket300Name", "rocketbooster1", 300, 300)
        {
        }
    }
}
