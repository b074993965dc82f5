/*
 * Carries the purchased Upgrades.Upgrade to its listeners. Dispatch checks for registered
 * listeners first and builds nothing when there are none.
 */
using Social;
using UnityEngine;

namespace GameEvents
{
    public class UpgradePurchaseEvent : GameEvent
    {
        public Upgrades.Upgrade upgrade;

        public UpgradePurchaseEvent(Upgrades.Upgrade upgrade)
        {
            this.upgrade = upgrade;
        }

        public static void Dispatch(EventDispatcher dispatcher, Upgrades.Upgrade upgrade)
        {
            if (dispatcher.HasEventListeners<UpgradePurchaseEvent>())
            {
                dispatcher.DispatchEvent(new UpgradePurchaseEvent(upgrade));
            }
        }
    }
}
