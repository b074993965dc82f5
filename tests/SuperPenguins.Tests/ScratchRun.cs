using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

public class ScratchRun
{
	readonly ITestOutputHelper output;
	public ScratchRun(ITestOutputHelper output) { this.output = output; }

	[Theory]
	[InlineData(1)]
	[InlineData(2)]
	[InlineData(3)]
	public void LongRun(int seed)
	{
		using (Game game = new Game())
		{
			Host.Start(game.data, RuntimePlatform.Android, seed);
			Player.Frames(2);
			game.Do("frames 5", "click 0", "frames 3");
			Prefs.SetValue("IntroPlayed", true);
			Prefs.SetValue("tutorial", false);
			game.Do("click StartGameButton", "frames 5", "click PlayButton", "frames 2");
			Assert.Equal("MainGameScene(Clone)", game.rootScene);
			List<string> seen = new List<string>();
			int deaths = 0;
			for (int f = 0; f < 30 * 120 && deaths < 1; f++)
			{
				MainGame mg = MainGame.instance;
				MonsterController pc = mg.playerController;
				if (!pc.IsDead()) pc.invincible = true;
				foreach (var s in mg.activeTrackSections)
				{
					string k = s.trackSectionDescription.id + "@" + s.startPoint.position;
					if (!seen.Contains(k)) seen.Add(k);
				}
				var cur = mg.currentTrackSection;
				float toEnd = Vector3.Dot(cur.endPoint.position - pc.transform.position, cur.endPoint.forward);
				bool jump = cur.trackSectionDescription.id == 223 && toEnd < 8 && pc.IsGrounded();
				Input.SetAxis("Vertical", jump ? 1 : 0);
				Player.Step();
				if (pc.IsDead()) { deaths++; output.WriteLine("dead at " + mg.score + " in " + cur.trackSectionDescription.id + " pos " + pc.transform.position); }
			}
			output.WriteLine("score " + MainGame.instance.score + " coins " + MainGame.instance.coins);
			output.WriteLine(string.Join("\n", seen));
			output.WriteLine(string.Join("\n", game.Log.Split('\n').Where(l => !l.StartsWith("IsSatisfied")).Take(60)));
		}
	}
}
