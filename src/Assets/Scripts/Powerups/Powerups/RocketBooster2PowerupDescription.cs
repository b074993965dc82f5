/*
 * Rocket booster with a fly distance of 500 and a cost of 500, both passed to the shared base.
 */
using Upgrades.Descriptions;
using UnityEngine;

namespace Powerups
{
    public class RocketBooster2PowerupDescription : RocketBoosterPowerupDescription
    {
        public RocketBooster2PowerupDescription(int id) : base(id, "PowerupRocket500Name", "rocketbooster2", 500, 500)
        {
        }
    }
}
