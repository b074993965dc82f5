/*
 * Drives authentication and keeps a persistent queue of score reports, while subclasses supply
 * achievements, score reporters and user population. A successful OnAuthenticated repopulates the
 * local user and drops queued reports saved for a different uid. It then starts achievement,
 * friend and score loading and retries the queued reports. Reporters leave the queue only when
 * their platform call succeeds. Save data holds the uid and the queue, so ReadSaveData must run
 * before authentication for the uid check to see the saved user.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using Utils;

namespace Social {
	public abstract class SocialPlatformManager {
		public Achievements.RemoteAchievements remoteAchievements;
		public LocalGameUser localGameUser; 
		public List<LeaderboardDescription> leaderboards = new List<LeaderboardDescription>();
		
		public bool _ready = false;
		
		/// <summary>
		/// Reports not yet confirmed by the platform; failed reports stay here for the next retry.
		/// </summary>
		private List<GameScoreReporter> gameScoreReporters = new List<GameScoreReporter>();

		public event System.Action<bool> authenticated;
		public event System.Action<bool> remoteAchievementsLoaded;
		public event System.Action<bool> friendsLoaded;
		
		public SocialPlatformManager() {
			localGameUser = new LocalGameUser();
			remoteAchievements = CreateRemoteAchievements();
		}
		
		#region Setup methods
		
		protected virtual Achievements.RemoteAchievements CreateRemoteAchievements() { return null; }
		
		public virtual void Authenticate() { }
		
		#endregion
		
		#region Social info loading methods
		
		public virtual void ShowAchievementsUI() { }
		
		public virtual void ShowLeaderboardUI() { }
		
		public virtual bool SupportLeaderboard() { return true; }
		
		public virtual void LoadFriends() { }
		
		/** Loads the stored scores for this user. */		
		public virtual void LoadScores() { }
		
		#endregion
		
		protected virtual void PopulateLocalGameUser(LocalGameUser localGameUser) { }

		public virtual bool ready {
			get { return _ready; }
		}
		
		protected void OnAuthenticated(bool success) { 
			if (success) {
				string oldUid = localGameUser.uid;
				PopulateLocalGameUser(localGameUser);
				
				if (!string.IsNullOrEmpty(oldUid) && oldUid != localGameUser.uid) {
					//if the saved uid isn't the one we just logged in with then we shouldn't save the gameScoreReporters
					gameScoreReporters.Clear();
					DebugUtils.Log("new user " + localGameUser.name + " " + localGameUser.uid + " has logged in.");
				}
				// The handler unsubscribes itself on its first call, so each load triggers one
				// notification.
				remoteAchievements.achievementsLoaded += OnRemoteAchievementsLoaded;
				remoteAchievements.LoadAchievements(localGameUser.uid);
				LoadFriends();
				LoadScores();
				ReportUnreportedScores();
				
				_ready = true;
			}
			
			// Raised on failure as well as on success.
			if (authenticated != null) {
				authenticated(success);
			}
		}
		
		protected void OnRemoteAchievementsLoaded(bool success) {
			remoteAchievements.achievementsLoaded -= OnRemoteAchievementsLoaded;
			
			if (remoteAchievementsLoaded != null) { 
				remoteAchievementsLoaded(success);
				// Listeners are dropped after one call, so callers must subscribe again before
				// each load to hear about it.
				remoteAchievementsLoaded = null;
			}			
		}
		
		/** Friends and each friend's high scores have loaded */
		protected void OnFriendsLoaded(bool success) {
			if (friendsLoaded != null) {
				friendsLoaded(success);
			}
		}
		
		protected virtual GameScoreReporter CreateGameScoreReporter(float score, LeaderboardDescription leaderboard) { return null; }

		/** reports a local score to the current social platform. */
		public void ReportScore(float score, LeaderboardDescription leaderboard) {
			// When not ready, the score is neither reported nor queued.
			if (ready) {
				//we can report the score immediately and it is the local user's high score for this leaderboard
				if (score > localGameUser.GetHighScore(leaderboard)) {
					localGameUser.SetHighScore(leaderboard, score);
				}
				
				GameScoreReporter gameScoreReporter = GetGameScoreReporterNotInTransit(leaderboard);
				if (gameScoreReporter == null) {
					gameScoreReporter = CreateGameScoreReporter(score, leaderboard);
					gameScoreReporters.Add(gameScoreReporter);					
				} else if (score > gameScoreReporter.score) {
					gameScoreReporter.score = score;
				}
				
				if (gameScoreReporter != null) {
					gameScoreReporter.Report();
				}
			}
		}
		
		public void ReportUnreportedScores() {
			// Iterates a copy because a reporter that succeeds synchronously removes itself from
			// the list during Report.
			foreach (GameScoreReporter gameScoreReporter in gameScoreReporters.ToArray()) {
				if (!gameScoreReporter.inTransit) {
					gameScoreReporter.Report();
				}
			}
		}
		
		public void OnGameScoreReporterSuccess(GameScoreReporter reporter) {
			gameScoreReporters.Remove(reporter);
		}
		
		private GameScoreReporter GetGameScoreReporterNotInTransit(LeaderboardDescription leaderboard) {
			foreach (GameScoreReporter gameScoreReporter in gameScoreReporters) {
				// The object casts force a reference comparison and ignore any == overload on the
				// description type.
				if ((object)(gameScoreReporter.leaderboard) == (object)leaderboard && !gameScoreReporter.inTransit) {
					return gameScoreReporter;
				}
			}
			return null;
		}
		
		public void WriteSaveData(BinaryWriter writer) {
			writer.Write(localGameUser.uid);
			writer.Write(gameScoreReporters.Count);
			foreach (GameScoreReporter gameScoreReporter in gameScoreReporters) {
				gameScoreReporter.WriteSaveData(writer);
			}
		}
		
		public void ReadSaveData(BinaryReader reader) {
			localGameUser.uid = reader.ReadString();
			int reportersToLoad = reader.ReadInt32();
			for (int i = 0; i < reportersToLoad; i++) {
				// Reporters are created blank and filled from the stream, and the entries are
				// appended to the existing queue.
				GameScoreReporter gameScoreReporter = CreateGameScoreReporter(0f, null);
				gameScoreReporter.ReadSaveData(reader);
				gameScoreReporters.Add(gameScoreReporter);
			}
		}
	}
}
