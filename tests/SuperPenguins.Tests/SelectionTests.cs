using System.Linq;
using Powerups;
using UnityEngine;
using Upgrades;
using Upgrades.Descriptions;
using Xunit;

public class SelectionTests
{
	const string Scene = "PlayerSelectionScene(Clone)";

	static void Open(Game game, int coins)
	{
		game.Do("click 0", "frames 3");
		MainController.instance.localPlayer.coins = coins;
		Prefs.SetValue("IntroPlayed", true);
		MainController.instance.SaveGame();
		game.Restart();
		game.Do("click StartGameButton", "frames 40");
		Assert.Equal(Scene, game.rootScene);
	}

	static string Swipe(Game game, int dx)
	{
		game.Do("drag " + Scene + " " + dx, "frames 40");
		return Selected.GetType().Name;
	}

	static PenguinDescription Selected
	{
		get { return MainController.instance.localPlayer.lastSelectedPenguin; }
	}

	static SelectionPenguinController[] Penguins
	{
		get { return Object.FindObjectsOfType<SelectionPenguinController>(); }
	}

	static bool Owns<T>() where T : PenguinDescription
	{
		return MainController.instance.localPlayer.OwnsItem(PenguinDatabase.FindPenguinDescription<T>());
	}

	[Fact]
	public void ThePenguinsAreLaidOutAndTheChoiceMovesAndIsKept()
	{
		using (Game game = new Game())
		{
			Open(game, 0);
			Assert.Equal(new[] { 0f, 4f, 8f, 12f, 16f, 20f, 24f, 28f }, Penguins.Select(p => p.transform.position.z).OrderBy(z => z));
			Assert.DoesNotContain(Penguins, p => p.penguinDescription is PenzillaDescription);
			Assert.IsType<BlackPenguinDescription>(Selected);
			SelectionPenguinController black = Penguins.Single(p => p.penguinDescription == Selected);
			Assert.Equal("penguin_black", black.GetComponentInChildren<SkinnedMeshRenderer>().sharedMesh.name);
			Assert.True(black.animation.IsPlaying("idle"));
			Assert.Contains("PlayButton", game.Clickable());

			game.Do("drag " + Scene + " 100");
			Assert.IsType<RobottoPenguinDescription>(Selected);
			SelectionPenguinController robotto = Penguins.Single(p => p.penguinDescription == Selected);
			Assert.True(robotto.animation.IsPlaying("select"));
			Assert.Equal("penguin_select_robotto", robotto.GetComponentInChildren<AudioSource>().clip.name);
			Assert.True(robotto.GetComponentInChildren<AudioSource>().isPlaying);
			Assert.True(black.animation.IsPlaying("idle"));
			game.Do("frames 40");
			Assert.True(robotto.animation.IsPlaying("idle"));
			Assert.Contains("BuyPenguinButton/Cost: 75000", game.Do("screen"));
			Assert.DoesNotContain("PlayButton", game.Clickable());

			Assert.Equal("BlackPenguinDescription", Swipe(game, -100));
			Assert.Equal("YellowPenguinDescription", Swipe(game, -100));
			Assert.Contains("BuyPenguinLikeButton", game.Clickable());
			game.Do("click " + Scene, "frames 40");
			Assert.IsType<YellowPenguinDescription>(Selected);
			Assert.Equal("NinjaPenguinDescription", Swipe(game, -100));
			game.Do("click BuyPenguinCoinShopButton", "frames 5");
			Assert.Contains("menus: CoinShopMenu", game.Do("screen"));
			game.Do("click BackButton", "frames 5");
			Assert.Contains("menus: PlayMenu", game.Do("screen"));
			Assert.DoesNotContain("PlayButton", game.Clickable());
			Assert.DoesNotContain("BuyPenguinButton", game.Clickable());
			Assert.DoesNotContain("PowerupCancelButton", game.Clickable());

			game.Restart();
			game.Do("click StartGameButton", "frames 40");
			Assert.IsType<NinjaPenguinDescription>(Selected);
			Assert.Equal(8f, Camera.main.transform.position.z, 3);
		}
	}

	[Fact]
	public void BuyingAPenguinUnlocksItAndOffersTheFeedPostOnlyWithEnoughCoins()
	{
		using (Game game = new Game())
		{
			Open(game, 6000);
			int unlocks = 0;
			MainController.instance.AddGameEventListener<GameEvents.UnlockPenguinEvent>(e => unlocks++);
			Swipe(game, -100);
			Swipe(game, -100);
			Assert.Equal("PurplePenguinDescription", Swipe(game, -100));
			Assert.Contains("BuyPenguinButton/Cost: 5000", game.Do("screen"));

			game.Do("click BuyPenguinButton", "frames 5");
			string screen = game.Do("screen");
			Assert.Contains("CoinBalanceLabel: 1000", screen);
			Assert.Contains("menus: PlayMenu, FeedPostMenu", screen);
			Assert.Contains("PlayButton", game.Clickable());
			Assert.True(Owns<PurplePenguinDescription>());
			Assert.Equal(1, unlocks);
			Assert.Equal("superpenguin_fb_feed_03", Host.Find("FeedPostMenu/Icon").GetComponent<UISprite>().spriteName);
			MainController.instance.localPlayer.coins = 0;
			game.Do("click Booster1010", "frames 5");
			Assert.True(Host.Find("NotEnoughCoinsMenu").transform.position.z < Host.Find("FeedPostMenu").transform.position.z);
			game.Do("click CloseButton", "frames 5");
			Assert.True(Host.Find("BgFadePanel").active);
			MainController.instance.localPlayer.coins = 1000;
			game.Do("click FeedPostButton", "frames 5");
			Assert.Contains("Facebook publish unlock penguin http://www.game-studio.example/penguins/fb/og/og.php?object=item2002", game.Log);
			Assert.Contains("menus: PlayMenu\n", game.Do("screen"));

			Assert.Equal("BeaverPenguinDescription", Swipe(game, -100));
			game.Do("click BuyPenguinButton", "frames 5");
			Assert.Contains("menus: PlayMenu, NotEnoughCoinsMenu", game.Do("screen"));
			Assert.False(Owns<BeaverPenguinDescription>());
			Assert.Equal(1000, MainController.instance.localPlayer.coins);
			Assert.Equal(1, unlocks);
			game.Do("click GetCoinsButton", "frames 5");
			Assert.Contains("menus: CoinShopMenu", game.Do("screen"));
		}
	}

	[Fact]
	public void LikingThePageUnlocksTheYellowPenguinOnResume()
	{
		using (Game game = new Game())
		{
			Open(game, 0);
			Assert.Equal("YellowPenguinDescription", Swipe(game, -100));
			game.Do("click BuyPenguinLikeButton", "frames 5");
			Assert.Contains("Facebook login", game.Log);
			Assert.Contains("like status of 100000000000001: not liked", game.Log);
			Assert.Contains("http://www.game-studio.example/facebook", game.Log);
			Assert.False(Owns<YellowPenguinDescription>());

			game.Do("pause", "resume", "frames 5");
			Assert.True(Owns<YellowPenguinDescription>());
			Assert.Contains("menus: PlayMenu, FeedPostMenu", game.Do("screen"));
			Assert.Contains("PlayButton", game.Clickable());

			game.Restart();
			Assert.True(Prefs.GetBool("FacebookLiked", false));
			Assert.True(Owns<YellowPenguinDescription>());
		}
	}

	[Fact]
	public void ABoosterIsBoughtIntoTheInventoryAndCancelledForARefund()
	{
		using (Game game = new Game())
		{
			Open(game, 500);
			Assert.Contains("Booster1010/Cost: 300", game.Do("screen"));
			Assert.DoesNotContain("PowerupCancelButton", game.Clickable());

			game.Do("click Booster1010", "frames 2");
			Assert.Contains("CoinBalanceLabel: 200", game.Do("screen"));
			Assert.Contains(MainController.instance.localPlayer.items, i => i.description is RocketBooster1PowerupDescription);
			Assert.Contains("PowerupCancelButton", game.Clickable());

			game.Do("click Booster1006", "frames 2");
			Assert.Contains("menus: PlayMenu, NotEnoughCoinsMenu", game.Do("screen"));
			game.Do("click CloseButton", "frames 2");
			Assert.Contains("menus: PlayMenu\n", game.Do("screen"));
			Assert.Single(game.Clickable().Split(", "), name => name == "PowerupCancelButton");
			Assert.DoesNotContain("BuyPenguin", game.Clickable());

			game.Restart();
			game.Do("click StartGameButton", "frames 40", "click Booster1010/PowerupCancelButton", "frames 2");
			Assert.Contains("CoinBalanceLabel: 500", game.Do("screen"));
			Assert.Empty(MainController.instance.localPlayer.items);
			Assert.DoesNotContain("PowerupCancelButton", game.Clickable());
		}
	}

	[Fact]
	public void AnUpgradeIsBoughtToItsLastLevelAndKept()
	{
		using (Game game = new Game())
		{
			Open(game, 306000);
			int purchases = 0;
			MainController.instance.AddGameEventListener<GameEvents.UpgradePurchaseEvent>(e => purchases++);
			for (int i = 0; i < 5; i++)
			{
				game.Do("click Upgrade302", "frames 2");
			}
			Upgrade fishFrenzy = MainController.instance.localPlayer.GetUpgrade(UpgradeDatabase.GetUpgradeDescription<FishFrenzyPowerupUpgradeDescription>());
			for (float duration = 0; !fishFrenzy.IsFullyUpgraded(); duration = fishFrenzy.GetLatestDuration())
			{
				game.Do("click Upgrade303", "frames 2");
				Assert.True(fishFrenzy.GetLatestDuration() > duration);
			}
			string screen = game.Do("screen");
			Assert.Contains("CoinBalanceLabel: 0", screen);
			Assert.Contains("Upgrade302/Level: 5/5", screen);
			Assert.Equal(10, purchases);
			Assert.Contains("label " + Scene + "/UI/AchievementNotification/Name: Maxed Out", screen);

			game.Do("click Upgrade302", "frames 2");
			Assert.Equal(10, purchases);
			Assert.DoesNotContain("NotEnoughCoinsMenu", game.Do("screen"));

			game.Restart();
			Assert.True(MainController.instance.localPlayer.GetUpgrade(UpgradeDatabase.GetUpgradeDescription<GiantPowerupUpgradeDescription>()).IsFullyUpgraded());
			game.Do("click StartGameButton", "frames 40");
			Assert.Contains("Upgrade302/Level: 5/5", game.Do("screen"));
		}
	}
}
