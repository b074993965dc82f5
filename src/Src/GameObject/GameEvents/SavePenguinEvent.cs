/*
 * Data-free event signalling a saved penguin; Dispatch creates it only when a listener is
 * registered.
 */
using Social;
using UnityEngine;

namespace GameEvents
{
    public class SavePenguinEvent : GameEvent
    {
        public SavePenguinEvent()
        {
        }

        public static void Dispatch(EventDispatcher dispatcher)
        {
            if (dispatcher.HasEventListeners<SavePenguinEvent>())
            {
                dispatcher.DispatchEvent(new SavePenguinEvent());
            }
        }
    }
}
