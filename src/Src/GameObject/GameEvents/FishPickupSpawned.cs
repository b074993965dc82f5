/*
 * Carries a newly generated fish pickup object to listeners. Dispatch skips building the event
 * when no listener is registered for this type.
 */
using Social;
using UnityEngine;

namespace GameEvents
{
    public class FishPickupGeneratedEvent : GameEvent
    {
        public GameObject pickup;

        public FishPickupGeneratedEvent(GameObject pickup)
        {
            this.pickup = pickup;
        }

        public static void Dispatch(EventDispatcher dispatcher, GameObject pickup)
        {
            if (dispatcher.HasEventListeners<FishPickupGeneratedEvent>())
            {
                dispatcher.DispatchEvent(new FishPickupGeneratedEvent(pickup));
            }
        }
    }
}
