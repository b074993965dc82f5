/*
 * Keeps a running total across games. Each GameOverEvent adds its final score to the stored value
 * and reports the sum through the base Achievement, which clamps it at the completion value and
 * unregisters listeners once that value is reached.
 */
using UnityEngine;
using GameEvents;

namespace Achievements
{
    public class AccumulatedScoreAchievement : Achievement
    {
        public AccumulatedScoreAchievement(Achievements.Descriptions.AchievementDescription description, AchievementManager manager) : base(description, manager) {}

        public Achievements.Descriptions.AccumulatedScoreAchievementDescription accumulatedScoreAchievementDescription
        {
            get
            {
                return description as Achievements.Descriptions.AccumulatedScoreAchievementDescription;
            }
        }

        public override void RegisterListeners(EventDispatcher gameEventDispatcher)
        {
            base.RegisterListeners(gameEventDispatcher);

            gameEventDispatcher.AddEventListener<GameOverEvent>(OnGameOver);
        }

        public override void RemoveListeners()
        {
            base.RemoveListeners();

            gameEventDispatcher.RemoveEventListener<GameOverEvent>(OnGameOver);
        }

        public void OnGameOver(GameOverEvent gameOverEvent)
        {
            // Example: a stored 300 plus a final score of 250, with completeValue 500, gives 550,
            // which the base clamps to 500 and marks complete.
            TryReportProgress(achievementValue + gameOverEvent.finalScore);
        }
    }
}
