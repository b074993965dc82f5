/*
 * Holds the description text for a powerup offered as a shop booster.
 */
using UnityEngine;

namespace Powerups
{
    public class ShopBoosterComponent
    {
        public string description;

        public ShopBoosterComponent(string description)
        {
            this.description = description;
        }
    }
}
