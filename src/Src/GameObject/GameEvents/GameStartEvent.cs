/*
 * Data-free event announcing a game start; Dispatch constructs it only when listeners for it
 * exist.
 */
using Social;
using UnityEngine;

namespace GameEvents
{
    public class GameStartEvent : GameEvent
    {
        public GameStartEvent()
        {
        }

        public static void Dispatch(EventDispatcher dispatcher)
        {
            if (dispatcher.HasEventListeners<GameStartEvent>())
            {
                dispatcher.DispatchEvent(new GameStartEvent());
            }
        }
    }
}
