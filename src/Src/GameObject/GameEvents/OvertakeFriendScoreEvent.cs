/*
 * Passes the GameUser whose score was overtaken to listeners of this event type. Dispatch builds
 * the event only when one is registered.
 */
using Social;
using UnityEngine;

namespace GameEvents
{
    public class OvertakeFriendScoreEvent : GameEvent
    {
        public GameUser friend;

        public OvertakeFriendScoreEvent(GameUser friend)
        {
            this.friend = friend;
        }

        public static void Dispatch(EventDispatcher dispatcher, GameUser friend)
        {
            if (dispatcher.HasEventListeners<OvertakeFriendScoreEvent>())
            {
                dispatcher.DispatchEvent(new OvertakeFriendScoreEvent(friend));
            }
        }
    }
}
