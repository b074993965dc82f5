/*
 * Carries the end-of-run figures (a final score, collected coins and saved penguins) to game-over
 * listeners. Dispatch creates the event only if the dispatcher has a listener registered for this
 * type.
 */
using Social;
using UnityEngine;

namespace GameEvents
{
    public class GameOverEvent : GameEvent
    {
        public float finalScore;
        public int coinsCollected;
        public int penguinsSaved;

        public GameOverEvent(float finalScore, int coinsCollected, int penguinsSaved)
        {
            this.finalScore = finalScore;
            this.coinsCollected = coinsCollected;
            this.penguinsSaved = penguinsSaved;
        }

        public static void Dispatch(EventDispatcher dispatcher, float finalScore, int coinsCollected, int penguinsSaved)
        {
            if (dispatcher.HasEventListeners<GameOverEvent>())
            {
                dispatcher.DispatchEvent(new GameOverEvent(finalScore, coinsCollected, penguinsSaved));
            }
        }
    }
}
