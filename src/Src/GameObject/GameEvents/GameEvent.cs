/*
 * Empty base type; EventDispatcher accepts only event types derived from it.
 */
using UnityEngine;

namespace GameEvents
{
    public class GameEvent
    {
    }
}
