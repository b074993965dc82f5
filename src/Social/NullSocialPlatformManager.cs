/*
 * Offline platform: authentication succeeds immediately, and the local user gets a fixed name that
 * doubles as its uid. Leaderboards are reported as unsupported, and scores and achievements go to
 * no-op implementations.
 */
using UnityEngine;

namespace Social {
	public class NullSocialPlatformManager : SocialPlatformManager {
		#region overridden members of SocialPlatformManager
		
		protected override Achievements.RemoteAchievements CreateRemoteAchievements() {
			return new Achievements.NullRemoteAchievements();
		}
		
		public override bool SupportLeaderboard() {
			return false;
		}
		
		public override void Authenticate() {
			OnAuthenticated(true);
		}
		
		protected override void PopulateLocalGameUser(LocalGameUser localGameUser) {
			localGameUser.name = "Local Player";
			localGameUser.uid = localGameUser.name; //the name is unique on this device.
		}
		
		protected override GameScoreReporter CreateGameScoreReporter(float score, LeaderboardDescription leaderboard) {
			return new NullGameScoreReporter(score, leaderboard, this);
		}
		
		#endregion
	}
}
