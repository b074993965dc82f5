/*
 * Hands a character controller collision to screen-splatter listeners. Dispatch skips constructing
 * the event when the dispatcher has no listener for this type.
 */
using Social;
using UnityEngine;

namespace GameEvents
{
    public class ScreenSplatterEvent : GameEvent
    {
        public ControllerColliderHit collision;

        public ScreenSplatterEvent(ControllerColliderHit collision)
        {
            this.collision = collision;
        }
        
        public static void Dispatch(EventDispatcher dispatcher, ControllerColliderHit collision)
        {
            if (dispatcher.HasEventListeners<ScreenSplatterEvent>())
            {
                dispatcher.DispatchEvent(new ScreenSplatterEvent(collision));
            }
        }
    }
}
