using System;
using System.IO;
using System.Linq;
using Powerups;
using UnityEngine;
using Xunit;

public class AfterRunTests
{
	const string Scene = "MainGameScene(Clone)";

	static int Score
	{
		get { return Mathf.FloorToInt(MainGame.instance.score); }
	}

	static bool Shows(string part)
	{
		return Host.Find("Player/" + part) != null;
	}

	static void Die(Game game)
	{
		game.Until(() => game.Penguin.IsDead());
		game.Do("seconds 1.1");
	}

	static void GameOver(Game game)
	{
		Die(game);
		game.Do("click ExtraLifeCancelButton", "frames 2");
		Assert.Equal("menus: GameOverMenu", game.Menus);
	}

	static void PickUp(Game game)
	{
		GameObject pickup = (GameObject)UnityEngine.Object.Instantiate(GameObjectDatabase.instance.GetGameObject("TrackSections/powerup_1").transform.FindChild("PowerupPickup").gameObject);
		pickup.transform.position = game.Penguin.transform.position + game.Penguin.transform.forward + Vector3.up;
	}

	static void SlidesIn(Game game, string title)
	{
		Assert.Equal(title, game.Label("AchievementNotification/Name"));
		game.Do("seconds 0.6");
		Assert.Equal(320f, Host.Find(Scene + "/UI/AchievementNotification").transform.localPosition.y, 1);
	}

	const string Friends = "G:2 Anna 601 600\nG:3 Ben 601 800\nG:3 Ben 602 12";

	[Fact]
	public void APickupStartsARandomPowerupAnotherRestartsItAndItsUpgradeLengthensIt()
	{
		using (Game game = new Game())
		{
			game.Play(500, false, "Upgrade303");
			Assert.Equal(0, MainController.instance.localPlayer.coins);
			game.Do("frames 10");
			UnityEngine.Random.seed = 9;
			PickUp(game);
			game.Do("frames 2");
			float start = Time.time;
			Assert.True(game.Penguin.HasActivePowerup<FishFrenzyPowerup>());
			Assert.Equal("Fish Bonus", game.Label("PowerupAnimation(Clone)/Name"));
			Assert.Equal(0.08f, Time.timeScale, 3);
			Assert.All(UnityEngine.Object.FindObjectsOfType<FishPickup>(), fish => Assert.Equal(10, fish.coins));
			game.Do("seconds 1.6");
			Assert.Null(game.Label("PowerupAnimation(Clone)/Name"));
			Assert.Equal(1.0f, Time.timeScale);
			int coins = MainGame.instance.coins;
			game.Until(() => MainGame.instance.coins > coins);
			Assert.Equal(0, (MainGame.instance.coins - coins) % 10);

			game.Until(() => Time.time >= start + 1);
			UnityEngine.Random.seed = 9;
			PickUp(game);
			game.Do("frames 1");
			float restart = Time.time;
			Assert.Null(game.Label("PowerupAnimation(Clone)/Name"));
			game.Until(() => Time.time >= restart + 4.5f);
			Assert.True(game.Penguin.HasActivePowerup<FishFrenzyPowerup>());
			Assert.All(UnityEngine.Object.FindObjectsOfType<FishPickup>(), fish => Assert.Equal(10, fish.coins));
			game.Until(() => Time.time >= restart + 5.1f);
			Assert.False(game.Penguin.HasActivePowerup<FishFrenzyPowerup>());
			Assert.All(UnityEngine.Object.FindObjectsOfType<FishPickup>(), fish => Assert.Equal(1, fish.coins));
			Assert.False(game.Penguin.IsDead());
		}
	}

	[Fact]
	public void BoostersBoughtBeforeARunAreUsedAtItsStartOneARun()
	{
		using (Game game = new Game())
		{
			game.Play(1300, false, "Booster1010", "Booster1006");
			Assert.Equal(new[] { 1006 }, MainController.instance.localPlayer.items.Select(i => i.description.id));
			Assert.IsType<RocketCamera>(MainGame.instance.cameraBehaviour);
			Assert.True(Shows("rocket2"));
			game.Do("frames 10");
			Assert.True(game.Penguin.transform.position.y > 3);
			float top = 0;
			game.Until(() => (top = Math.Max(top, MainGame.instance.score)) > 0 && !game.Penguin.HasActivePowerup<RocketPowerup>());
			Assert.InRange(top, 300, 310);
			Assert.Equal(201, MainGame.instance.currentTrackSection.trackSectionDescription.id);
			Assert.IsType<MonsterChaseCamera>(MainGame.instance.cameraBehaviour);
			Assert.False(Shows("rocket2"));
			Die(game);
			Assert.Equal("menus: ExtraLifePopupMenu", game.Menus);

			game.Do("click ExtraLifeCancelButton", "frames 2", "click BackToPlayerSelectionButton", "frames 2", "click PlayButton", "frames 2");
			Assert.Empty(MainController.instance.localPlayer.items);
			Assert.IsType<StartCinematicCam>(MainGame.instance.cameraBehaviour);
			Die(game);
			game.Do("seconds 0.5");
			Assert.Equal("menus: Hud", game.Menus);
			Assert.Equal("Extra Life", game.Label("ExtraLifeAnimation(Clone)"));
			game.Do("seconds 1.6");
			Assert.False(game.Penguin.IsDead());
			Assert.Equal(201, MainGame.instance.currentTrackSection.trackSectionDescription.id);
			Die(game);
			Assert.Equal("menus: GameOverMenu", game.Menus);
			game.Restart();
			Assert.Empty(MainController.instance.localPlayer.items);
		}
	}

	[Fact]
	public void TheGameOverScreenshotGoesToTheAlbumAndIsSharedOnFacebookAndTwitter()
	{
		using (Game game = new Game())
		{
			game.Play(0);
			GameOver(game);
			string distance = Score.ToString();
			game.Do("click ScreenshotButton", "frames 2");
			string album = Path.Combine(game.data, "Super Penguins", "screenshot0.png");
			Assert.True(File.Exists(album));
			Assert.Contains("EtceteraAndroid.saveImageToGallery " + album, game.Log);
			Assert.Contains("EtceteraAndroid.showAlert  / The screenshot has been saved to your photo album. [OK]", game.Log);
			Assert.DoesNotContain("ScreenshotButton", game.Screen);
			Assert.Null(Host.Find("PhotoLayout"));

			game.Do("click FacebookShareButton", "frames 2");
			Assert.Equal("menus: GameOverMenu, FacebookShareMenu", game.Menus);
			string caption = "I ran " + distance + "m in Super Penguins! Can you beat that?";
			Assert.Equal(caption, game.Label("FacebookShareMenu/Caption"));
			Texture2D shot = (Texture2D)Host.Find("FacebookShareMenu/Screenshot").renderer.material.mainTexture;
			Assert.Equal(new[] { 480, 800 }, new[] { shot.width, shot.height });
			game.Do("click FacebookPostButton", "frames 2");
			Assert.Contains("Facebook login\nFacebook post image (" + shot.EncodeToPNG().Length + " bytes): " + caption + "\nFacebook post score " + distance, game.Log);
			Assert.Equal("menus: GameOverMenu", game.Menus);

			game.Do("click TwitterShareButton", "frames 2");
			caption = "I ran " + distance + "m in #SuperPenguins! Can you beat that?";
			Assert.Equal(caption, game.Label("TwitterShareMenu/Caption"));
			game.Do("click TwitterPostButton", "frames 2");
			Assert.Contains("Twitter login\nTwitter status update: " + caption + " " + Path.Combine(game.data, "temp/screenshot.png"), game.Log);
			Assert.Equal("menus: GameOverMenu", game.Menus);
		}
	}

	[Fact]
	public void OnIPhoneGameCenterLoadsFriendsScoresShowsItsUiAndGetsTheRunsScoresAndProgress()
	{
		using (Game game = new Game(RuntimePlatform.IPhonePlayer, Friends))
		{
			Assert.Contains("Social.Authenticate", game.Log);
			Assert.Equal(new[] { "Anna 600/0", "Ben 800/12" }, MainController.instance.localPlayer.localGameUser.friends.Select(f => f.name + " " + f.GetHighScore(MainController.instance.distanceRunLeaderboardDescription) + "/" + f.GetHighScore(MainController.instance.penguinsSavedLeaderboardDescription)));
			game.Do("frames 5", "click 0", "frames 3");
			string[] clickable = game.Lines("clickable: ").Single().Substring(11).Split(", ");
			Assert.Contains("ShowLeaderboardButton", clickable);
			Assert.Contains("ShowAchievementsButton", clickable);
			Assert.DoesNotContain("AchievementsButton", clickable);
			game.Do("click ShowLeaderboardButton", "click ShowAchievementsButton");
			Assert.Contains("Social.ShowLeaderboardUI\nLocalytics screen GameCenter Screen\nSocial.ShowAchievementsUI\n", game.Log);

			Prefs.SetValue("tutorial", false);
			game.Do("click StartGameButton", "seconds 4", "frames 1", "click PlayButton", "frames 2");
			Assert.Equal(Scene, game.rootScene);
			UnityEngine.Random.seed = 3;
			PickUp(game);
			GameOver(game);
			Assert.Equal(1, MainGame.instance.scorePenguinSaved);
			Assert.Contains("Social.ReportScore 601 " + Score + "\n", game.Log);
			Assert.Contains("Social.ReportScore 602 1\n", game.Log);
			Assert.Contains("Social.ReportProgress 505 10\n", game.Log);
			Assert.Contains("Social.ReportProgress 504 2\n", game.Log);
			game.Do("click ScreenshotButton", "frames 2");
			Assert.IsType<IOSPlatform>(MainController.instance.platform);
			Assert.DoesNotContain("EtceteraAndroid", game.Log);
		}
	}

	[Fact]
	public void PassingAFriendsHighScoreSendsTheEventCompletesItsAchievementAndShowsTheNextFriend()
	{
		using (Game game = new Game(RuntimePlatform.IPhonePlayer, Friends))
		{
			Prefs.SetValue("friendmarker", true);
			int overtaken = 0;
			MainController.instance.AddGameEventListener<GameEvents.OvertakeFriendScoreEvent>(e => overtaken++);
			game.Play(1000, false, "Booster1012");
			Assert.Equal("Anna", game.Label("FriendScoreMarker/Name"));
			Assert.Equal("600m", game.Label("FriendScoreMarker/Score"));
			game.Until(() => Score >= 600);
			Assert.Equal(1, overtaken);
			SlidesIn(game, "Overtaker");
			Assert.Contains("Social.ReportProgress 509 100\n", game.Log);
			game.Until(() => game.Label("FriendScoreMarker/Name") == "Ben", 2);
			Assert.Equal("800m", game.Label("FriendScoreMarker/Score"));
			game.Until(() => Score >= 800);
			Assert.Equal(2, overtaken);
			game.Until(() => game.Label("FriendScoreMarker/Name") == null, 2);
		}
	}
}
