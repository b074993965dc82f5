/*
 * Holds one achievement's progress as a raw value out of its description's completion value, and
 * coordinates reporting it upward. Progress only moves forward through TryReportProgress. Each
 * accepted change calls ReportCurrentProgress, which flags the upload and hands the achievement to
 * the manager, and the manager answers through OnReportProgressCompleted. Saves store progress as
 * a percentage rather than the raw value.
 */
using UnityEngine;
using System.IO;

namespace Achievements
{
    public class Achievement : Savable
    {
        float _achievementValue = 0;
        public bool needUpload = false;
        bool uploadInTransit = false;
        public AchievementManager manager;
        public Achievements.Descriptions.AchievementDescription description;
        /// <summary>
        /// Set by RegisterListeners; ResetListeners does nothing until this is non-null.
        /// </summary>
        protected GameEvents.EventDispatcher gameEventDispatcher;

        public Achievement(Achievements.Descriptions.AchievementDescription description, AchievementManager manager)
        {
            this.manager = manager;
            this.description = description;
        }

        public virtual void RegisterListeners(GameEvents.EventDispatcher gameEventDispatcher)
        {
            this.gameEventDispatcher = gameEventDispatcher;
        }

        public virtual void RemoveListeners()
        {

        }

        public void ResetListeners()
        {
            if (gameEventDispatcher != null)
            {
                RemoveListeners();
                RegisterListeners(gameEventDispatcher);
            }
        }

        public string id
        {
            get
            {
                return description.id.ToString();
            }
        }

        public float percentCompleted
        {
            get
            {
                // Example: a value of 125 with completeValue 500 gives 25.
                return (achievementValue / description.completeValue) * 100;
            }

            set
            {
                // Inverse of the getter; it writes the field directly, so no report or completion
                // event fires.
                _achievementValue = ((value / 100) * description.completeValue);
            }
        }

        public float achievementValue
        {
            get
            {
                return _achievementValue;
            }
        }


        public void TryReportProgress(float newAchievementValue)
        {
            if (newAchievementValue >= description.completeValue)
            {
                // Listeners are dropped on reaching the target even when already completed, so no
                // further events feed in.
                RemoveListeners();
                if (!IsCompleted())
                {
                    // Overshoot is clamped so that IsCompleted, which compares approximately,
                    // matches.
                    _achievementValue = description.completeValue;
                    ReportCurrentProgress();

                    AnalyticManager.AddEventParam("AchievementId", description.id.ToString());
                    AnalyticManager.LogEvent("AchievementUnlocked");
                    manager.OnAchievementCompleted(this);
                }
            }
            else if (newAchievementValue > _achievementValue)
            {
                // Smaller or equal values are ignored, so progress never goes backward.
                _achievementValue = newAchievementValue;
                ReportCurrentProgress();
            }
        }

        public void ReportComplete()
        {
            TryReportProgress(description.completeValue);
        }

        public void ReportCurrentProgress()
        {
            needUpload = true;
            // Marked in transit before the call because the manager may answer synchronously
            // through OnReportProgressCompleted.
            uploadInTransit = true;
            manager.ReportProgress(this);
        }

        public bool IsCompleted()
        {
            return Mathf.Approximately(achievementValue, description.completeValue);
        }

        public void OnReportProgressCompleted(bool success)
        {
            // A failed report leaves needUpload set, so RetryUnreportedProgress or the manager's
            // merge will send it again.
            needUpload = !success;
            uploadInTransit = false;
        }

        public void RetryUnreportedProgress()
        {
            if (needUpload
                && !uploadInTransit)
            {
                ReportCurrentProgress();
            }
        }

        public void WriteSaveData(BinaryWriter writer)
        {
            // Stored as a percentage, so if completeValue changes, saved progress is rescaled to
            // the new value on load.
            writer.Write(percentCompleted);
        }

        public void ReadSaveData(BinaryReader reader)
        {
            percentCompleted = reader.ReadSingle();
        }
    }
}
