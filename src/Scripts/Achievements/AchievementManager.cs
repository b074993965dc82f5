/*
 * Owns the list of achievements built from the description database and links them to an optional
 * remote achievements service. Achievements call back into it to report progress and announce
 * completion, which it forwards to the remote service and to the achievementCompleted event. When
 * the remote side is ready, it merges remote progress into local state according to the user id
 * and resends anything the remote side lacks. Save data holds the user id and each achievement's
 * description and percentage.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using System.IO;

namespace Achievements
{
    public class AchievementManager : Savable
    {
        RemoteAchievements remoteAchievements = null;
        public List<Achievement> achievements = new List<Achievement>();

        /// <summary>
        /// Id of the user whose progress the local list holds; empty means no remote user has been
        /// merged yet.
        /// </summary>
        string userId = string.Empty;

        public AchievementManager()
        {
        }

        public static AchievementManager CreateDefaultAchievementManager()
        {
            AchievementManager achievementManager = new AchievementManager();
            achievementManager.CreateDefaultAchievements();
            return achievementManager;
        }

        public void CreateDefaultAchievements()
        {
            List<Achievements.Descriptions.AchievementDescription> achievementDescriptions = DescriptionDatabase.FindDescriptions<Achievements.Descriptions.AchievementDescription>();

            // Clearing discards every existing achievement and its progress; only descriptions
            // whose requirements pass are recreated.
            achievements.Clear();
            foreach (Achievements.Descriptions.AchievementDescription achievementDescription in achievementDescriptions)
            {
                if (achievementDescription.AreRequirementsSatisfied())
                {
                    achievements.Add(achievementDescription.CreateAchievement(this));
                }
            }
        }

        public void RegisterAchievementListeners(GameEvents.EventDispatcher gameEventDispatcher)
        {
            foreach (Achievement achievement in achievements)
            {
                // Completed achievements are skipped, so they receive no more game events.
                if (!achievement.IsCompleted())
                {
                    achievement.RegisterListeners(gameEventDispatcher);
                }
            }
        }

        public void ReportProgress(Achievement achievement)
        {
            if (remoteAchievements != null && remoteAchievements.ready)
            {
                remoteAchievements.ReportProgress(achievement);
            }
            else
            {
                // Without a ready remote service the report fails at once, leaving needUpload set
                // for a later retry.
                achievement.OnReportProgressCompleted(false);
            }
        }

        public void ResetAllAchievements()
        {
            CreateDefaultAchievements();

            if (remoteAchievements != null)
            {
                remoteAchievements.ResetAllAchievements();
            }
        }

        public event Action<Achievements.Descriptions.AchievementDescription> achievementCompleted;

        public void SetRemoteAchievements(RemoteAchievements newRemoteAchievements)
        {
            if (remoteAchievements != null)
            {
                // Unhooking the previous service stops its load event from merging into this
                // manager.
                remoteAchievements.achievementsLoaded -= OnRemoteAchievementsLoaded;
            }

            remoteAchievements = newRemoteAchievements;

            remoteAchievements.achievementsLoaded += OnRemoteAchievementsLoaded;

            // A service that is already ready is merged immediately instead of waiting for
            // achievementsLoaded.
            if (remoteAchievements.ready)
            {
                MergeRemoteAchievements();
            }
        }

        void MergeRemoteAchievements()
        {
            // For the same user, or when no user is recorded yet, local and remote progress are
            // combined by keeping the higher percentage for each achievement. For a different
            // user, remote progress replaces local progress, and each achievement's listeners are
            // removed and registered again on the dispatcher it already had.
            if (userId.Length == 0 || userId == remoteAchievements.userId)
            {
                foreach (Achievement achievement in achievements)
                {
                    // Update our achievements w/ any new data from remote achievements
                    float percent = remoteAchievements.GetProgress(achievement.id);
                    // Example: local 40 and remote 60 sets 60; local 80 and remote 60 keeps 80,
                    // which ReportUnreportedProgress then resends.
                    if (percent > achievement.percentCompleted)
                    {
                        achievement.percentCompleted = percent;
                    }
                }

                // Report any achievements that were completed offline
                ReportUnreportedProgress();
            }
            else
            {
                foreach (Achievement achievement in achievements)
                {
                    // Another user's progress overwrites local values outright, even when it is
                    // lower.
                    achievement.percentCompleted = remoteAchievements.GetProgress(achievement.id);
                    achievement.ResetListeners();
                }
            }

            // Recorded after merging so the next merge compares against this user.
            userId = remoteAchievements.userId;
        }

        void OnRemoteAchievementsLoaded(bool success)
        {
            if (success)
            {
                MergeRemoteAchievements();
            }
        }

        void ReportUnreportedProgress()
        {
            foreach (Achievement achievement in achievements)
            {
                if (IsAchievementUnreported(achievement))
                {
                    achievement.ReportCurrentProgress();
                }
            }
        }

        /// <summary>
        /// An achievement is resent when a previous report failed, or when its local percentage
        /// exceeds the remote one by more than Mathf.Approximately tolerates; a lower local value
        /// never triggers a report.
        /// </summary>
        bool IsAchievementUnreported(Achievement achievement)
        {
            // Report is marked unreported
            if (achievement.needUpload)
            {
                return true;
            }

            float reportedPercent = remoteAchievements.GetProgress(achievement.id);
            // Local percent does not match
            if (!Mathf.Approximately(achievement.percentCompleted, reportedPercent))
            {
                // Local percent is greater
                if (achievement.percentCompleted > reportedPercent)
                {
                    return true;
                }
            }

            return false;
        }

        public void GetPoints(out int currentPoints, out int maxPoints)
        {
            currentPoints = 0;
            maxPoints = 0;
            // Example: achievements worth 10, 20 and 30 points with only the first completed give
            // current 10 and max 60.
            foreach(Achievement achievement in achievements)
            {
                if (achievement.IsCompleted())
                {
                    currentPoints += achievement.description.points;
                }
                maxPoints += achievement.description.points;
            }
        }

        public void WriteSaveData(BinaryWriter writer)
        {
            // Layout: the user id string, the achievement count as Int32, then for each
            // achievement its description followed by its percentage float; ReadSaveData reads in
            // the same order.
            writer.Write(userId);
            writer.Write(achievements.Count);
            foreach (Achievement achievement in achievements)
            {
                Utils.BinarySaveUtils.WriteDescription(achievement.description, writer);
                achievement.WriteSaveData(writer);
            }
        }

        public void ReadSaveData(BinaryReader reader)
        {
            userId = reader.ReadString();
            int numAchievements = reader.ReadInt32();
            for (int i = 0; i < numAchievements; i++)
            {
                Achievements.Descriptions.AchievementDescription description = Utils.BinarySaveUtils.ReadDescription(reader) as Achievements.Descriptions.AchievementDescription;
                // Achievements are rebuilt from the saved descriptions and appended to the
                // existing list.
                Achievement achievement = description.CreateAchievement(this);
                achievement.ReadSaveData(reader);
                achievements.Add(achievement);
            }
        }

        public void OnAchievementCompleted(Achievement achievement)
        {
            // The null check skips raising the event when nobody has subscribed.
            if (achievementCompleted != null)
            {
                achievementCompleted(achievement.description);
            }
        }
    }
}
