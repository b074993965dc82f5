// Stand-in for Unity's Social API on GameCenter: the local user signs in at once, friends and their scores come from gamecenter-friends.txt in the data folder, reports stay in memory.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
	public enum UserScope
	{
		Global,
		FriendsOnly
	}

	public enum TimeScope
	{
		AllTime
	}

	public interface IUserProfile
	{
		string userName { get; }
		string id { get; }
		Texture2D image { get; }
	}

	public interface ILocalUser : IUserProfile
	{
		bool authenticated { get; }
		IUserProfile[] friends { get; }
		void Authenticate(Action<bool> callback);
		void LoadFriends(Action<bool> callback);
	}

	public interface IScore
	{
		string userID { get; }
		long value { get; }
	}

	public interface IAchievement
	{
		string id { get; }
		double percentCompleted { get; }
	}

	public interface ILeaderboard
	{
		string id { get; set; }
		UserScope userScope { get; set; }
		TimeScope timeScope { get; set; }
		bool loading { get; }
		IScore[] scores { get; }
		IScore localUserScore { get; }
		void LoadScores(Action<bool> callback);
	}
}

namespace UnityEngine.SocialPlatforms.GameCenter
{
	public class GameCenterPlatform
	{
		public static void ResetAllAchievements(Action<bool> callback)
		{
			Social.ResetAchievements();
			callback?.Invoke(true);
		}
	}
}

namespace UnityEngine
{
	public static class Social
	{
		class UserProfile : IUserProfile
		{
			public string userName { get; set; }
			public string id { get; set; }
			public Texture2D image { get; set; }
		}

		class LocalUser : UserProfile, ILocalUser
		{
			public bool authenticated { get; set; }
			public IUserProfile[] friends { get; set; } = new IUserProfile[0];

			public void Authenticate(Action<bool> callback)
			{
				Debug.Log("Social.Authenticate");
				authenticated = true;
				callback?.Invoke(true);
			}

			public void LoadFriends(Action<bool> callback)
			{
				if (authenticated)
				{
					friends = Social.friends.ToArray();
				}
				callback?.Invoke(authenticated);
			}
		}

		class Score : IScore
		{
			public string leaderboardID { get; set; }
			public string userID { get; set; }
			public long value { get; set; }
		}

		class Achievement : IAchievement
		{
			public string id { get; set; }
			public double percentCompleted { get; set; }
		}

		class Leaderboard : ILeaderboard
		{
			public string id { get; set; }
			public UserScope userScope { get; set; }
			public TimeScope timeScope { get; set; } = TimeScope.AllTime;
			public bool loading { get { return false; } }
			public IScore[] scores { get; set; } = new IScore[0];
			public IScore localUserScore { get; set; }

			public void LoadScores(Action<bool> callback)
			{
				List<Score> board = reported.FindAll(s => s.leaderboardID == id && (userScope == UserScope.Global || s.userID == user.id || friends.Exists(f => f.id == s.userID)));
				board.Sort((a, b) => b.value.CompareTo(a.value));
				board = board.ConvertAll(s => new Score { leaderboardID = s.leaderboardID, userID = s.userID, value = s.value });
				localUserScore = board.Find(s => s.userID == user.id) ?? new Score { leaderboardID = id, userID = user.id };
				scores = board.ToArray();
				callback?.Invoke(user.authenticated);
			}
		}

		static LocalUser user;
		static List<UserProfile> friends;
		static List<Score> reported;
		static List<Achievement> achievements;

		internal static void Reset()
		{
			user = new LocalUser { id = "G:1", userName = "Player" };
			friends = new List<UserProfile>();
			reported = new List<Score>();
			achievements = new List<Achievement>();
			string path = Path.Combine(Application.persistentDataPath, "gamecenter-friends.txt");
			foreach (string line in File.Exists(path) ? File.ReadAllLines(path) : new string[0])
			{
				string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
				if (words.Length == 4)
				{
					if (!friends.Exists(f => f.id == words[0]))
					{
						friends.Add(new UserProfile { id = words[0], userName = words[1] });
					}
					reported.Add(new Score { leaderboardID = words[2], userID = words[0], value = long.Parse(words[3]) });
				}
			}
		}

		public static ILocalUser localUser
		{
			get { return user; }
		}

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			Debug.Log("Social.ReportScore " + board + " " + score);
			if (user.authenticated)
			{
				Score best = reported.Find(s => s.userID == user.id && s.leaderboardID == board);
				if (best == null)
				{
					reported.Add(new Score { leaderboardID = board, userID = user.id, value = score });
				}
				else
				{
					best.value = Math.Max(best.value, score);
				}
			}
			callback?.Invoke(user.authenticated);
		}

		public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			Debug.Log("Social.ReportProgress " + achievementID + " " + progress);
			if (user.authenticated)
			{
				Achievement achievement = achievements.Find(a => a.id == achievementID);
				if (achievement == null)
				{
					achievements.Add(achievement = new Achievement { id = achievementID });
				}
				achievement.percentCompleted = Math.Max(achievement.percentCompleted, progress);
			}
			callback?.Invoke(user.authenticated);
		}

		public static void LoadAchievements(Action<IAchievement[]> callback)
		{
			callback?.Invoke(user.authenticated ? achievements.ToArray() : null);
		}

		internal static void ResetAchievements()
		{
			achievements.Clear();
		}

		public static ILeaderboard CreateLeaderboard()
		{
			return new Leaderboard();
		}

		public static void ShowAchievementsUI()
		{
			Debug.Log("Social.ShowAchievementsUI");
		}

		public static void ShowLeaderboardUI()
		{
			Debug.Log("Social.ShowLeaderboardUI");
		}
	}
}
