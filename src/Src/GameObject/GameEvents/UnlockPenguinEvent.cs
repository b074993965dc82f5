/*
 * Passes the description of an unlocked penguin to listeners of this event type. The static
 * Dispatch builds the event only if such a listener is registered.
 */
using Social;
using UnityEngine;

namespace GameEvents
{
    public class UnlockPenguinEvent : GameEvent
    {
        public PenguinDescription penguinDescription;

        public UnlockPenguinEvent(PenguinDescription penguinDescription)
        {
            this.penguinDescription = penguinDescription;
        }

        public static void Dispatch(EventDispatcher dispatcher, PenguinDescription penguinDescription)
        {
            if (dispatcher.HasEventListeners<UnlockPenguinEvent>())
            {
                dispatcher.DispatchEvent(new UnlockPenguinEvent(penguinDescription));
            }
        }
    }
}
