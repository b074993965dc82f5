using System.IO;
using Utils;

namespace Social {
	/// <summary>
	/// Holds one pending score for one leaderboard. It stays in the manager's list until a report
	/// succeeds.
	/// </summary>
	public class GameScoreReporter {
		public SocialPlatformManager socialPlatformManager;
		public float score;
		public LeaderboardDescription leaderboard;
		public bool inTransit;
		
		public GameScoreReporter(float score, LeaderboardDescription leaderboard, SocialPlatformManager socialPlatformManager) {
			this.socialPlatformManager = socialPlatformManager;
			this.score = score;
			this.leaderboard = leaderboard;
		}
		
		/** sends data to the social platform to report the score. Calls OnReportedScore after the request completes */
		public virtual void Report() { }

		/// <summary>
		/// On failure the reporter stays queued with inTransit cleared, so ReportUnreportedScores
		/// or the next ReportScore sends it again.
		/// </summary>
		protected void OnReportedScore(bool success) {
			inTransit = false;
			if (success) {
				socialPlatformManager.OnGameScoreReporterSuccess(this);
			} else {
				// next time a reporter is needed the unreported score reporter will report
			}
		} 
		
		public void WriteSaveData(BinaryWriter writer) {
			writer.Write(score);
			BinarySaveUtils.WriteDescription(leaderboard, writer);
		}
		
		/// <summary>
		/// Reads fields in the same order WriteSaveData writes them: float score, then leaderboard
		/// description.
		/// </summary>
		public void ReadSaveData(BinaryReader reader) {
			score = reader.ReadSingle();
			leaderboard = BinarySaveUtils.ReadDescription(reader) as LeaderboardDescription;
		}
	}
}
