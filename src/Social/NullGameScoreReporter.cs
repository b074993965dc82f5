/*
 * Score reporter that only logs, then reports success synchronously inside Report, so the manager
 * drops it from its pending list before Report returns.
 */
using Utils;

namespace Social {
	public class NullGameScoreReporter : GameScoreReporter {
		public NullGameScoreReporter(float score, LeaderboardDescription leaderboard, SocialPlatformManager socialPlatformManager) : base(score, leaderboard, socialPlatformManager) {}

		
		public override void Report() {
			inTransit = true;
			DebugUtils.Log("NullGameScoreReporter.Report() reporting new score " + score + " to leaderboard " + leaderboard.name + "(id=" + leaderboard.id + "). Does nothing.");
			OnReportedScore(true);
		}
	}
}
