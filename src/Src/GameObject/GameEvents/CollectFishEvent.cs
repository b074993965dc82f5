/*
 * Carries a collected fish pickup object and a distance value to listeners of this event type. The
 * static Dispatch builds the event only when the dispatcher reports a registered listener for it.
 */
using Social;
using UnityEngine;

namespace GameEvents
{
    public class CollectFishEvent : GameEvent
    {
        public GameObject pickup;
        public float distance;

        public CollectFishEvent(GameObject pickup, float distance)
        {
            this.pickup = pickup;
            this.distance = distance;
        }

        public static void Dispatch(EventDispatcher dispatcher, GameObject pickup, float distance)
        {
            if (dispatcher.HasEventListeners<CollectFishEvent>())
            {
                dispatcher.DispatchEvent(new CollectFishEvent(pickup, distance));
            }
        }
    }
}
