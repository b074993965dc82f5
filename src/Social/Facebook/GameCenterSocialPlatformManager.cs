/*
 * Connects the social layer to Unity's built-in social API for sign-in, friends, leaderboard
 * scores, achievements and the native achievement and leaderboard screens. Authenticate wraps each
 * configured leaderboard description in a GameCenterLeaderboard and then asks the platform to sign
 * in. After that, the base class's authentication handler repopulates the local user and starts
 * loading friends and scores. Friend loading turns each platform profile into a GameUser and
 * copies in high scores from every leaderboard wrapper that is already ready. Readiness comes
 * straight from the platform's authentication state, not from the base flag.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace Social {
	public class GameCenterSocialPlatformManager : SocialPlatformManager {
		private List<GameCenterLeaderboard> gameCenterLeaderboards;
		
		public override bool ready {
			get { return UnityEngine.Social.localUser.authenticated; }
		}

		public override void Authenticate() {
			// The wrapper list is built only here, so LoadScores and the friends callback depend
			// on Authenticate having run first; before that they would iterate a null list.
			gameCenterLeaderboards = new List<GameCenterLeaderboard>();
			foreach (LeaderboardDescription leaderboard in leaderboards) {
				gameCenterLeaderboards.Add(new GameCenterLeaderboard(this, leaderboard));
			}
			UnityEngine.Social.localUser.Authenticate(OnAuthenticated);
		}
		
		public override void LoadFriends() {
			UnityEngine.Social.localUser.LoadFriends(LoadFriendsCallback);
		}
		
		private void LoadFriendsCallback(bool success) {
			if (success) {
				ILocalUser localUser = UnityEngine.Social.localUser;
				foreach (IUserProfile platformUser in localUser.friends) {
					GameUser gameCenterUser = new GameUser();
					PopulateGameUser(gameCenterUser, platformUser);
					localGameUser.friends.Add(gameCenterUser);
					
					foreach (GameCenterLeaderboard gameCenterLeaderboard in gameCenterLeaderboards) {
						if (gameCenterLeaderboard.ready) {
							gameCenterLeaderboard.TrySetGameUserHighscore(gameCenterUser);
						}
					}
				}
			}
			
			// Fires whether or not loading succeeded, so listeners must check the flag.
			OnFriendsLoaded(success);
		}
		
		#region Score(leaderboard) loading
		
		public override void LoadScores() {
			foreach (GameCenterLeaderboard gameCenterLeaderboard in gameCenterLeaderboards) {
				gameCenterLeaderboard.LoadScores();
			}
		}
		
		private string[] GetUserIds(GameUser[] gameUsers) {
			string[] userIds = new string[gameUsers.Length];
			for (int i = 0; i < userIds.Length; i++) {
				userIds[i] = gameUsers[i].uid;
			}
			return userIds;
		}
		
		#endregion

		protected override Achievements.RemoteAchievements CreateRemoteAchievements() {
			return new Achievements.GameCenterRemoteAchievements();
		}

		#region Populating game models
		
		protected override void PopulateLocalGameUser(LocalGameUser localGameUser) {
			PopulateGameUser(localGameUser, UnityEngine.Social.localUser);
			foreach (GameUser friend in localGameUser.friends) {
				GameObject.Destroy(friend.profileImage);			
			}
			localGameUser.friends.Clear();
		}
		
		private void PopulateGameUser(GameUser gameUser, IUserProfile platformUser) {
			gameUser.name = platformUser.userName;
			gameUser.uid = platformUser.id;
			//remove the question mark placeholder images.
			if (platformUser.image != null && platformUser.image.width == 76 && platformUser.image.height == 76) {
				gameUser.profileImage = null;
			} else {
				gameUser.profileImage = platformUser.image;
			}
			// The local user is also populated through this method, so its high scores are wiped
			// on every successful authentication.
			gameUser.highScores.Clear();
		}
		
		#endregion
		
		public override void ShowAchievementsUI() {
			UnityEngine.Social.ShowAchievementsUI();
		}
		
		public override void ShowLeaderboardUI() {
			UnityEngine.Social.ShowLeaderboardUI();
		}

		protected override GameScoreReporter CreateGameScoreReporter(float score, LeaderboardDescription leaderboard) {
			return new GameCenterGameScoreReporter(score, leaderboard, this);
		}
	}
}
