/*
 * Holds a player's display name, platform id, avatar texture and best scores, keyed by leaderboard
 * id so that each leaderboard keeps one score. A leaderboard with no stored score reads as 0.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using Utils;

namespace Social {
	public class GameUser  {
		public string name;
		public string uid = string.Empty;
		public Texture2D profileImage; 
		public Dictionary<Int32, float> highScores = new Dictionary<Int32, float>();
		
		public void SetHighScore(LeaderboardDescription leaderboard, float score) {
			highScores[leaderboard.id] = score;
		}
		
		public bool HasHighScore(LeaderboardDescription leaderboard) {
			return highScores.ContainsKey(leaderboard.id);
		}
		
		public float GetHighScore(LeaderboardDescription leaderboard) {
			if (HasHighScore(leaderboard)) {
				return highScores[leaderboard.id];
			} else {
				return 0f;
			}
		}
	}
}
