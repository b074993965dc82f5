using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenusTests
{
	const string Menu = "MainMenuScene(Clone)/UI/";

	static string Settings(Game game, string screen)
	{
		return game.Clickable(screen).Replace("ShowLeaderboardButton, ShowAchievementsButton, ", "");
	}

	static void MoveSavedDayBack(Game game, int days)
	{
		game.Do("quit");
		string path = Path.Combine(game.data, "save");
		byte[] save = File.ReadAllBytes(path);
		int at = save.AsSpan().IndexOf(BitConverter.GetBytes(DateTime.Today.Ticks));
		Assert.True(at >= 0);
		BitConverter.GetBytes(DateTime.Today.AddDays(-days).Ticks).CopyTo(save, at);
		File.WriteAllBytes(path, save);
		game.Start();
	}

	[Fact]
	public void TheDailyRewardIsCollectedOnceADayAndAMissedDayStartsAgain()
	{
		using (Game game = new Game())
		{
			string screen = game.Do("screen");
			Assert.Equal("DailyRewardScene(Clone)", game.rootScene);
			Assert.Equal(new[] { "100", "200", "300", "500", "1000" }, screen.Split('\n').Where(l => l.Contains("/Coins: ")).Select(l => l.Substring(l.LastIndexOf(' ') + 1)));
			Assert.Contains("Grid/0/Day: Day 1", screen);
			Assert.Contains("Grid/1/Day: Tomorrow", screen);
			Assert.Equal("clickable: 0", game.Clickable(screen));

			game.Do("click 0", "frames 3");
			Assert.Equal("MainMenuScene(Clone)", game.rootScene);
			Assert.Contains("MainMenu/CoinBalanceLabel: 100", game.Do("screen"));

			game.Restart();
			Assert.Equal("MainMenuScene(Clone)", game.rootScene);
			Assert.Equal(100, game.player.coins);

			MoveSavedDayBack(game, 1);
			screen = game.Do("screen");
			Assert.Equal("DailyRewardScene(Clone)", game.rootScene);
			Assert.Equal("clickable: 1", game.Clickable(screen));
			Assert.Contains("Grid/1/Day: Day 1", screen);
			Assert.DoesNotContain("Grid/0/Day", screen);
			game.Do("click 1", "frames 3");
			Assert.Equal(300, game.player.coins);
			Assert.Equal("MainMenuScene(Clone)", game.rootScene);

			MoveSavedDayBack(game, 2);
			Assert.Equal("clickable: 0", game.Clickable());
			game.Do("click 0", "frames 3");
			Assert.Equal(400, game.player.coins);
		}
	}

	[Fact]
	public void SettingsToggleSoundMusicAndMarkersAndTheLanguageSurvivesARestart()
	{
		using (Game game = new Game(RuntimePlatform.IPhonePlayer))
		{
			game.Do("click 0", "frames 3");
			Assert.Equal("menu_interlude", game.Music);
			string screen = game.Do("screen");
			Assert.Contains("ShowLeaderboardButton", game.Clickable(screen));
			Assert.Null(Host.Find("NormalButtons"));

			screen = game.Do("click SettingsButton", "frames 2", "screen");
			Assert.Contains("menus: SettingsMenu", screen);
			Assert.Contains("SettingsMenu/GameVersionLabel: Version 1.2.0", screen);
			Assert.Equal("clickable: MusicOffButton, SoundOffButton, FriendMarkerOnButton, German, BackButton", Settings(game, screen));

			screen = game.Do("click SoundOffButton", "screen");
			Assert.Equal(0f, NGUITools.soundVolume);
			Assert.False(Prefs.GetBool("sound", true));
			Assert.Equal("sound_off_pressed", Host.Find("SoundOffButton").GetComponent<UISprite>().spriteName);
			Assert.Equal("sound_on", Host.Find("SoundOnButton").GetComponent<UISprite>().spriteName);
			Assert.Contains("SoundOnButton", Settings(game, screen));
			Assert.DoesNotContain("SoundOffButton", Settings(game, screen));
			game.Do("click SoundOnButton", "click MusicOffButton", "click FriendMarkerOnButton");
			Assert.Equal(1f, NGUITools.soundVolume);
			Assert.True(Prefs.GetBool("sound"));
			Assert.False(Prefs.GetBool("music", true));
			Assert.Equal("", game.Music);
			Assert.True(Prefs.GetBool("friendmarker"));
			Assert.Equal("clickable: MusicOnButton, SoundOffButton, FriendMarkerOffButton, German, BackButton", Settings(game, game.Do("screen")));

			screen = game.Do("click German", "screen");
			Assert.Contains("SettingsMenu/Title: Einstellungen", screen);
			Assert.Contains("SettingsMenu/MusicOnButton/Label: Musik", screen);
			Assert.Contains("English", Settings(game, screen));
			Assert.DoesNotContain("German", Settings(game, screen));

			screen = game.Do("click BackButton", "frames 2", "screen");
			Assert.Contains("menus: MainMenu", screen);
			Assert.Contains("StartGameButton/Label: Spielen", screen);

			game.Restart();
			screen = game.Do("click SettingsButton", "frames 2", "screen");
			Assert.Equal("German", Localization.instance.currentLanguage);
			Assert.Contains("SettingsMenu/Title: Einstellungen", screen);
			Assert.Equal("clickable: MusicOnButton, SoundOffButton, FriendMarkerOffButton, English, BackButton", Settings(game, screen));
			game.Do("click MusicOnButton");
			Assert.Equal("menu_interlude", game.Music);
			screen = game.Do("key Escape", "frames 2", "screen");
			Assert.Contains("menus: MainMenu", screen);
			Assert.DoesNotContain("Application.Quit", game.Log);
		}
	}

	[Fact]
	public void EntriesHiddenOnAndroidStayHiddenWhenTheirMenuOpensAgain()
	{
		using (Game game = new Game())
		{
			game.Do("click 0", "frames 3", "click SettingsButton", "frames 2", "click BackButton", "frames 2");
			Assert.DoesNotContain("ShowAchievementsButton", game.Clickable());
			Assert.DoesNotContain("FriendMarker", game.Do("click SettingsButton", "frames 2", "screen"));
			Assert.False(Prefs.GetBool("friendmarker"));
		}
	}

	[Fact]
	public void TheCoinShopListsThePacksAndPaysOnlyWhenBillingSucceeds()
	{
		using (Game game = new Game())
		{
			game.Do("click 0", "frames 3");
			string screen = game.Do("click GetCoinsButton", "frames 2", "screen");
			Assert.Contains("menus: CoinShopMenu", screen);
			Assert.Contains("CoinShopMenu/Grid/0/Coins: 2500", screen);
			Assert.Contains("CoinShopMenu/Grid/1/Coins: 8000", screen);
			Assert.Contains("CoinShopMenu/Grid/2/Coins: 25000", screen);
			Assert.Contains("CoinShopMenu/Grid/3/Coins: 60000", screen);
			Assert.Contains("CoinShopMenu/Grid/3/RewardBanner: Best value: Ninja penguin included!", screen);

			game.Do("click 0", "frames 2");
			Assert.Contains("IABAndroid.purchaseProduct 705: not paid", game.Log);
			Assert.Equal(100, game.player.coins);
			Assert.Null(Host.Find("BgFadePanel"));
			Assert.DoesNotContain("Thank you!", game.Log);

			IABAndroid.testPurchasesSucceed = true;
			game.Do("click 1", "frames 2");
			Assert.Equal(8100, game.player.coins);
			Assert.Contains("EtceteraAndroid.showAlert Thank you! / 8000 coins have been added to your account.", game.Log);
			Assert.False(Prefs.GetBool("purchasedBestValueCoins"));

			screen = game.Do("click 3", "frames 2", "screen");
			Assert.Equal(68100, game.player.coins);
			Assert.True(Prefs.GetBool("purchasedBestValueCoins"));
			Assert.True(game.player.OwnsItem(DescriptionDatabase.FindDescription(2009)));
			Assert.DoesNotContain("RewardBanner", screen);
			Assert.Null(Host.Find("BgFadePanel"));

			game.Do("click BackButton", "frames 2");
			Assert.Contains("MainMenu/CoinBalanceLabel: 68100", game.Do("screen"));
		}
	}

	[Fact]
	public void TheAchievementsMenuListsEveryAchievement()
	{
		using (Game game = new Game())
		{
			game.Do("click 0", "frames 3");
			string screen = game.Do("click AchievementsButton", "frames 3", "screen");
			int total = game.player.achievementManager.achievements.Sum(a => a.description.points);
			Assert.Contains("AchievementsMenu/AchievementPointsLabel: 0/" + total + " Points", screen);
			Transform grid = Host.Find("AchievementEntryPanel/Grid").transform;
			Assert.Equal(game.player.achievementManager.achievements.Count, grid.childCount);
			Assert.Contains("Grid/0/Name: Long Distance", screen);
			Assert.Contains("Grid/0/Description: Run 1000m in a single run.", screen);
			Assert.Contains("Grid/0/Percent: 0%", screen);
			foreach (Transform entry in grid)
			{
				Assert.Equal("achievement_locked", entry.Find("Icon").GetComponent<UISprite>().spriteName);
				Assert.NotEqual(entry.Find("Name").GetComponent<UILabel>().text, entry.GetComponent<AchievementEntry>().achievement.description.title);
			}
			game.Do("click BackButton", "frames 2");
			Assert.Contains("menus: MainMenu", game.Do("screen"));
		}
	}

	[Fact]
	public void TheMelvadexLinksAndTheReviewOpenTheirPages()
	{
		using (Game game = new Game())
		{
			game.Do("click 0", "frames 3");
			Assert.Contains("menus: MelvadexMenu", game.Do("click MelvadexButton", "frames 2", "screen"));
			game.Do("click MelvadexWebsiteButton", "click MelvadexFacebookButton", "click BackButton", "click AskForReviewButton");
			Assert.Contains("EtceteraAndroid.showWebView http://www.game-studio.example/\n", game.Log);
			Assert.Contains("EtceteraAndroid.showWebView http://www.game-studio.example/facebook", game.Log);
			Assert.Contains("Application.OpenURL market://details?id=com.melvadex.penguin", game.Log);
		}
	}

	[Fact]
	public void TheIntroPlaysOnTheFirstStartAndOnRequest()
	{
		using (Game game = new Game())
		{
			game.Do("click 0", "frames 3", "click StartGameButton", "frames 30");
			Assert.Equal("StartGameIntroScene(Clone)", game.rootScene);
			Assert.True(Prefs.GetBool("IntroPlayed"));
			game.Do("seconds 4");
			Assert.Equal("PlayerSelectionScene(Clone)", game.rootScene);

			game.Restart();
			game.Do("click StartGameButton", "frames 2");
			Assert.Equal("PlayerSelectionScene(Clone)", game.rootScene);

			game.Restart();
			game.Do("click IntroButton", "frames 30");
			Assert.Equal("IntroScene(Clone)", game.rootScene);
			game.Do("seconds 4");
			Assert.Equal("PlayerSelectionScene(Clone)", game.rootScene);
		}
	}

	[Fact]
	public void TheOfferWallOpensAndAnAdShowsOnceFromTheSecondLaunch()
	{
		using (Game game = new Game())
		{
			game.Do("click 0", "frames 3", "click TapjoyOfferwallButton");
			Assert.Contains("TapjoyAndroid.showOffers", game.Log);
			Assert.DoesNotContain("TapjoyAndroid.showFeaturedApp", game.Log);
			Assert.DoesNotContain("ChartBoostAndroid.showInterstitial", game.Log);

			game.Restart(1);
			Assert.Contains("ChartBoostAndroid.showInterstitial", game.Log);
			Assert.DoesNotContain("TapjoyAndroid.showFeaturedApp", game.Log);
			game.Restart(0);
			Prefs.SetValue("IntroPlayed", true);
			game.Do("click StartGameButton", "frames 2", "click BackToMainMenu", "frames 2");
			Assert.Equal("MainMenuScene(Clone)", game.rootScene);
			Assert.Equal(2, game.Log.Split("TapjoyAndroid.showFeaturedApp").Length);
		}
	}

	[Fact]
	public void EscapeOnTheMainMenuQuitsAfterSaving()
	{
		using (Game game = new Game())
		{
			game.Do("click 0", "frames 3");
			Assert.False(File.Exists(Path.Combine(game.data, "save")));
			game.Do("key Escape");
			Assert.Contains("Application.Quit", game.Log);

			game.Start();
			Assert.Equal("MainMenuScene(Clone)", game.rootScene);
			Assert.Equal(100, game.player.coins);
		}
	}
}
