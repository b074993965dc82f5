using System;
using System.Collections.Generic;
using System.Linq;
using Achievements;
using TrackSections;
using UnityEngine;
using Xunit;

public class RunTests
{
	const string Scene = "MainGameScene(Clone)";

	static int Score(Game game)
	{
		return int.Parse(game.Label("ScoreLabel"));
	}

	static Achievement Progress(int id)
	{
		return MainController.instance.localPlayer.achievementManager.achievements.Single(a => a.description.id == id);
	}

	[Fact]
	public void ARunFromThePlayButtonEndsInGameOverWithItsScoreCoinsAndSave()
	{
		using (Game game = new Game())
		{
			game.Play();
			Assert.Equal("menus: Hud", game.Menus);
			Assert.Equal("game_interlude", game.Music);
			Assert.Equal("0", game.Label("GameSessionCoinsLabel"));
			Assert.IsType<StartCinematicCam>(MainGame.instance.cameraBehaviour);
			game.Do("seconds 2");
			Assert.InRange(Score(game), 20, 40);
			Assert.IsType<MonsterChaseCamera>(MainGame.instance.cameraBehaviour);
			game.Until(() => game.Penguin.IsDead());
			int score = Score(game);
			int coins = int.Parse(game.Label("GameSessionCoinsLabel"));
			Assert.InRange(score, 41, 2000);
			game.Do("seconds 1.1");
			Assert.Equal("menus: ExtraLifePopupMenu", game.Menus);
			Assert.Equal("4500", game.Label("CostLabel"));
			Assert.Equal("100", game.Label("CoinBalanceLabel"));
			game.Do("click ExtraLifeBuyButton", "frames 2");
			Assert.Equal("menus: ExtraLifePopupMenu, NotEnoughCoinsMenu", game.Menus);
			game.Do("click NotEnoughCoinsBackButton", "click ExtraLifeCancelButton", "frames 2");
			Assert.Equal("menus: GameOverMenu", game.Menus);
			Assert.Equal(score + "m", game.Label("GameOverScoreLabel"));
			Assert.Equal(score + "m", game.Label("AllTimeHighscoreLabel"));
			Assert.Equal("New high score!", game.Label("ShowIfHighscore"));
			Assert.Null(game.Label("HideIfHighscore"));
			Assert.Equal((100 + coins).ToString(), game.Label("CoinBalanceLabel"));
			Assert.Contains("Localytics event Gameover Coins=" + coins, game.Log);
			game.Do("click BackToPlayerSelectionButton", "frames 2");
			Assert.Contains("menu_theme", game.Music);
			game.Do("click PlayButton", "frames 2");
			Assert.Equal(Scene, game.rootScene);
			Assert.Equal("0", game.Label("GameSessionCoinsLabel"));
			Assert.InRange(Score(game), 0, 3);
			game.Restart();
			Assert.Equal((100 + coins).ToString(), game.Label("CoinBalanceLabel"));
			Assert.Equal(score + "m", game.Label("AllTimeHighscoreLabel"));
			Assert.Equal(1, Math.Round(Progress(505).achievementValue));
			Assert.Equal(coins, Math.Round(Progress(511).achievementValue));
		}
	}

	static void AssertJoined(TrackSection previous, TrackSection next)
	{
		Assert.True(Vector3.Distance(previous.endPoint.position, next.startPoint.position) < 0.01f);
		Assert.True(Vector3.Dot(previous.endPoint.rotation * Vector3.forward, next.startPoint.rotation * Vector3.forward) > 0.9999f);
		TrackWaypoint start = next.trackObjects[0].GetStartWaypoint();
		Assert.True(Vector3.Distance(start.transform.position, next.startPoint.position) < 0.01f);
		Assert.True(Vector3.Dot(start.forward, next.startPoint.rotation * Vector3.forward) > 0.9999f);
		for (int k = 1; k < next.trackObjects.Length; k++)
		{
			Assert.True(Vector3.Distance(next.trackObjects[k - 1].GetEndWaypointPosition(), next.trackObjects[k].GetStartWaypointPosition()) < 0.01f);
		}
		Assert.True(Vector3.Distance(next.trackObjects[next.trackObjects.Length - 1].GetEndWaypointPosition(), next.endPoint.position) < 0.01f);
	}

	[Fact]
	public void TheTrackIsJoinedSectionToSectionAndFollowsTheRequirementsAndWeights()
	{
		using (Game game = new Game())
		{
			game.Play();
			game.Do("frames 20");
			List<TrackSection> active = MainGame.instance.activeTrackSections;
			Assert.Equal(200, active[0].trackSectionDescription.id);
			Assert.Equal(Vector3.zero, active[0].startPoint.position);
			Assert.True(active.Count == MainGame.instance.maxSections || active.Sum(s => s.GetHorizontalLength()) >= MainGame.instance.visibleTrackLength);
			for (int i = 1; i < active.Count; i++)
			{
				AssertJoined(active[i - 1], active[i]);
			}
			Assert.Contains(Player.objects, go => go.name == "start(Clone)");
			game.Until(() => Score(game) >= 56);
			Assert.NotEqual(200, active[0].trackSectionDescription.id);
			Assert.Empty(Player.objects.Where(go => go.name == "start(Clone)"));
			LevelContext context = new LevelContext(MainGame.instance, 0.0f);
			TrackGenerator generator = new TrackGenerator();
			TrackSection previous = generator.generateNextTrackSection((TrackSectionDescription)DescriptionDatabase.FindDescription(200), context);
			context.AddTrackSectionDescriptionToHistory(previous);
			Dictionary<int, float> expected = new Dictionary<int, float>();
			Dictionary<int, int> seen = new Dictionary<int, int>();
			float lastPowerup = 0.0f;
			for (int n = 0; n < 500; n++)
			{
				List<TrackSectionDescription> valid = TrackGenerator.trackSectionDescriptions.Where(d => d.AreRequirementsSatisfied(context)).ToList();
				float total = valid.Sum(d => (float)d.GetWeightToAppear(context));
				valid.ForEach(d => expected[d.id] = expected.GetValueOrDefault(d.id) + d.GetWeightToAppear(context) / total);
				TrackSection next = generator.generateNextTrackSection(context);
				TrackSectionDescription last = previous.trackSectionDescription, d = next.trackSectionDescription;
				float length = context.totalTrackLength;
				Assert.True(d.id >= 220, "placed by the run only: " + d.id);
				Assert.NotEqual(last, d);
				Assert.Equal(last.id == 223, d.id == 224);
				Assert.False(last.HasTag("curve") && d.HasTag("curve"));
				Assert.False(last.HasTag("no_consecutive") && d.HasTag("no_consecutive"));
				Dictionary<int, float> after = new Dictionary<int, float> { { 223, 60 }, { 225, 250 }, { 226, 400 }, { 227, 150 }, { 228, 100 }, { 229, 40 }, { 230, 200 }, { 231, 300 } };
				Assert.True(length >= after.GetValueOrDefault(d.id), d.id + " at " + length);
				if (d.id == 232)
				{
					Assert.True(length - lastPowerup >= 150);
					lastPowerup = length;
				}
				AssertJoined(previous, next);
				seen[d.id] = seen.GetValueOrDefault(d.id) + 1;
				context.AddTrackSectionDescriptionToHistory(next);
				previous.Destroy();
				previous = next;
			}
			foreach (int id in expected.Keys)
			{
				Assert.InRange(seen.GetValueOrDefault(id), expected[id] - 4 * Math.Sqrt(expected[id]) - 2, expected[id] + 4 * Math.Sqrt(expected[id]) + 2);
			}
			Assert.Equal(13, seen.Count);
		}
	}

	[Fact]
	public void FishOnTheTrackAddCoinsAndFlyToTheCoinIcon()
	{
		using (Game game = new Game())
		{
			game.Play();
			GameObject start = MainGame.instance.activeTrackSections[0].trackObjects[0].gameObject;
			Assert.Equal(11, start.GetComponentsInChildren<FishPickup>().Length);
			game.Until(() => game.Label("GameSessionCoinsLabel") == "1");
			FishPickupFlycon flycon = UnityEngine.Object.FindObjectOfType<FishPickupFlycon>();
			Assert.Equal(MainGame.instance.coinIcon.transform, flycon.targetTransform);
			Vector3 icon = MainGame.instance.coinIcon.transform.position;
			float distance = Vector3.Distance(icon, flycon.transform.position);
			game.Do("frames 12");
			Assert.InRange(Vector3.Distance(icon, flycon.transform.position), 0.0f, distance * 0.1f);
			game.Until(() => Score(game) >= 38);
			Assert.Equal("11", game.Label("GameSessionCoinsLabel"));
			Assert.Empty(start.GetComponentsInChildren<FishPickup>());
			Assert.Equal(11, MainGame.instance.coins);
		}
	}

	[Fact]
	public void TheVerticalAxisJumpsOnceAndThePenguinLandsAgain()
	{
		using (Game game = new Game())
		{
			game.Play();
			game.Do("frames 10");
			Assert.True(game.Penguin.IsGrounded());
			Assert.Equal(0.0f, game.Penguin.transform.position.y, 3);
			game.Do("axis Vertical 1");
			float top = 0.0f;
			for (int i = 0; i < 60; i++)
			{
				game.Do("frames 1");
				top = Math.Max(top, game.Penguin.transform.position.y);
			}
			Assert.InRange(top, 2.8f, 3.2f);
			Assert.True(game.Penguin.IsGrounded());
			Assert.Equal(0.0f, game.Penguin.transform.position.y, 3);
			Assert.True(game.Penguin.animation.IsPlaying("PenguinRun"));
			Assert.Contains(Player.objects, go => go.name == "land_particles(Clone)");
			game.Do("axis Vertical 0", "frames 1", "axis Vertical 1", "frames 8");
			Assert.InRange(game.Penguin.transform.position.y, 1.5f, 3.2f);
			Assert.True(game.Penguin.animation.IsPlaying("jump") || game.Penguin.animation.IsPlaying("falling"));
		}
	}

	[Fact]
	public void ABoughtExtraLifeBringsThePenguinBackOnALandingSectionOnce()
	{
		using (Game game = new Game())
		{
			game.Play(5000);
			game.Until(() => game.Penguin.IsDead());
			game.Do("seconds 1.1", "click ExtraLifeBuyButton", "frames 2");
			Assert.Equal(500, MainController.instance.localPlayer.coins);
			Assert.Equal("Extra Life", game.Label("ExtraLifeAnimation(Clone)"));
			Assert.Contains("Localytics event IngameExtraLifePurchased", game.Log);
			game.Do("seconds 1.6");
			Assert.Null(game.Label("ExtraLifeAnimation(Clone)"));
			Assert.False(game.Penguin.IsDead());
			Assert.Equal(201, MainGame.instance.currentTrackSection.trackSectionDescription.id);
			Assert.Equal("menus: Hud", game.Menus);
			Assert.Null(MainController.instance.localPlayer.FindItemWithDescriptionType<Powerups.IngameExtraLifePowerupDescription>());
			int score = Score(game);
			game.Do("seconds 1");
			Assert.InRange(Score(game), score + 10, score + 30);
			game.Until(() => game.Penguin.IsDead());
			game.Do("seconds 1.1");
			Assert.Equal("menus: GameOverMenu", game.Menus);
			Assert.Equal((500 + MainGame.instance.coins).ToString(), game.Label("CoinBalanceLabel"));
		}
	}

	[Fact]
	public void PauseStopsTheRunAndResumeCountsDownFirst()
	{
		using (Game game = new Game())
		{
			game.Play();
			game.Do("frames 20", "click PauseButton", "frames 1");
			Assert.Equal("menus: Hud, PauseMenu", game.Menus);
			Assert.Equal(0.0f, Time.timeScale);
			int score = Score(game);
			game.Do("seconds 2");
			Assert.Equal(score, Score(game));
			game.Do("click ResumeGameButton");
			Assert.Equal("menus: Hud", game.Menus);
			Assert.Equal("3", game.Label("ResumeCountDown"));
			game.Do("seconds 1");
			Assert.Equal("2", game.Label("ResumeCountDown"));
			game.Do("seconds 1");
			Assert.Equal("1", game.Label("ResumeCountDown"));
			Assert.Equal(score, Score(game));
			game.Do("seconds 1.1");
			Assert.Null(game.Label("ResumeCountDown"));
			Assert.Equal(1.0f, Time.timeScale);
			game.Do("frames 10");
			Assert.True(Score(game) > score);
			game.Do("pause", "frames 30");
			score = Score(game);
			Assert.Equal(0.0f, Time.timeScale);
			game.Do("resume", "frames 30");
			Assert.Equal("2", game.Label("ResumeCountDown"));
			Assert.Equal(score, Score(game));
			game.Do("seconds 2.1");
			Assert.True(Score(game) > score);
		}
	}

	[Fact]
	public void TheFirstRunTeachesTiltingTappingAndPowerupsAndTheNextRunDoesNot()
	{
		using (Game game = new Game())
		{
			game.Play(tutorial: true);
			Assert.Contains("Localytics event StartTutorial", game.Log);
			game.Until(() => game.Label("TutorialPanel/Text") == "Tilt your device to steer the penguin.");
			game.Until(() => game.Penguin.IsDead());
			game.Until(() => game.Label("BigTextPanel") == "Try again!", 2);
			Assert.DoesNotContain("ExtraLifePopupMenu", game.Menus);
			Assert.InRange(Score(game), 42, 46);
			game.Do("frames 5", "tilt 0.4", "seconds 0.5", "tilt 0");
			game.Until(() => game.Label("BigTextPanel") == "Great job!");
			game.Until(() => game.Label("TutorialPanel/Text") == "Tap to jump over the gap.");
			game.Until(() => Score(game) >= 100);
			game.Do("tap 420 760");
			Assert.True(game.Penguin.IsGrounded());
			game.Until(() => Score(game) >= 104);
			game.Do("tap");
			game.Until(() => Score(game) >= 131);
			Assert.Equal("Great job!", game.Label("BigTextPanel"));
			game.Until(() => game.Label("TutorialPanel/Text") == "Grab the powerup and smash through the obstacle.");
			game.Until(() => game.Label("PowerupAnimation(Clone)/Name") == "Invincible");
			Assert.True(game.Penguin.HasActivePowerup<GiantPowerup>());
			game.Until(() => game.Label("BigTextPanel") == "Tutorial completed!");
			Assert.False(game.Penguin.IsDead());
			Assert.False(Prefs.GetBool("tutorial", true));
			Assert.False(MainGame.instance.IsInTutorial());
			game.Until(() => game.Penguin.IsDead(), 60);
			game.Do("seconds 1.1", "click ExtraLifeCancelButton", "frames 2", "click BackToPlayerSelectionButton", "frames 2", "click PlayButton", "seconds 5");
			Assert.False(MainGame.instance.IsInTutorial());
			Assert.Equal(1, game.Log.Split("StartTutorial").Length - 1);
			Assert.DoesNotContain("TutorialPanel", game.Menus);
		}
	}
}
