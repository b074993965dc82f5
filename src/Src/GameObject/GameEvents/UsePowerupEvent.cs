/*
 * Hands the PowerupDescription of a used powerup to listeners of this event type. Dispatch
 * constructs the event only when the dispatcher holds a listener for it.
 */
using Social;
using UnityEngine;
using Powerups;

namespace GameEvents
{
    public class UsePowerupEvent : GameEvent
    {
        public PowerupDescription powerupDescription;

        public UsePowerupEvent(PowerupDescription powerupDescription)
        {
            this.powerupDescription = powerupDescription;
        }

        public static void Dispatch(EventDispatcher dispatcher, PowerupDescription powerupDescription)
        {
            if (dispatcher.HasEventListeners<UsePowerupEvent>())
            {
                dispatcher.DispatchEvent(new UsePowerupEvent(powerupDescription));
            }
        }
    }
}
