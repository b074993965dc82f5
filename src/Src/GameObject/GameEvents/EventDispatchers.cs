/*
 * Keeps one combined callback delegate per event type in a dictionary keyed by that type, stored
 * as object and cast back on lookup. DispatchEvent invokes every callback registered for the
 * event's compile-time type T, so an event passed as a base type does not reach listeners of its
 * subclass. A type whose last callback is removed loses its entry, so HasEventListeners tells
 * whether anyone is listening.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Social;

namespace GameEvents
{
    public class EventDispatcher
    {
        /// <summary>
        /// Each value is a GameEventCallbackDelegate&lt;T&gt; for its key type T; FindCallback
        /// relies on that pairing to cast it back.
        /// </summary>
        private Dictionary<Type, object> eventCallbacks;

        public EventDispatcher()
        {
            eventCallbacks = new Dictionary<Type, object>();
        }

        public void AddEventListener<T>(GameEventCallbackDelegate<T> callback) where T : GameEvent
        {
            if (!eventCallbacks.ContainsKey(typeof(T)))
            {
                eventCallbacks.Add(typeof(T), callback);
            }
            else
            {
                GameEventCallbackDelegate<T> cb = FindCallback<T>();
                // Combining delegates produces a new delegate and leaves the stored one unchanged,
                // so the result must be written back to the dictionary.
                cb += callback;
                eventCallbacks[typeof(T)] = cb;
            }
        }

        public void RemoveEventListener<T>(GameEventCallbackDelegate<T> callback) where T : GameEvent
        {
            Type type = typeof(T);
            if (eventCallbacks.ContainsKey(type))
            {
                GameEventCallbackDelegate<T> cb = FindCallback<T>();
                if (cb != null)
                {
                    cb -= callback;
                    eventCallbacks[typeof(T)] = cb;
                }
                // Removing the last callback leaves cb null; dropping the key keeps
                // HasEventListeners false for that type.
                if (cb == null)
                {
                    eventCallbacks.Remove(type);
                }
            }
        }

        public bool HasEventListeners<T>() where T : GameEvent
        {
            return eventCallbacks.ContainsKey(typeof(T));
        }

        private GameEventCallbackDelegate<T> FindCallback<T>() where T : GameEvent
        {
            Type type = typeof(T);
            if (eventCallbacks.ContainsKey(type))
            {
                // The as cast yields null instead of throwing if the stored value is not a
                // callback for T.
                return eventCallbacks[type] as GameEventCallbackDelegate<T>;
            }
            return null;
        }

        public void DispatchEvent<T>(T gameEvent) where T : GameEvent
        {
            GameEventCallbackDelegate<T> cb = FindCallback<T>();
            if (cb != null)
            {
                cb(gameEvent);
            }
        }
    }
}
