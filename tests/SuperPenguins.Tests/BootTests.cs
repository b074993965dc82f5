using System.IO;
using System.Linq;
using Achievements;
using Upgrades;
using Upgrades.Descriptions;
using Xunit;

public class BootTests
{
	[Fact]
	public void FirstLaunchBootsWithItsDataIntoTheDailyReward()
	{
		using (Game game = new Game())
		{
			Assert.Equal("DailyRewardScene(Clone)", game.rootScene);
			Assert.NotNull(DescriptionDatabase.FindDescription(200));
			Assert.Equal(4, DescriptionDatabase.FindDescriptions<CoinPackDescription>().Count);
			Assert.NotEmpty(PenguinDatabase.GetAllPenguinDescriptionsInShop());
			Assert.NotEmpty(PowerupGenerator.GetInShopPowerupDescriptions());
			Assert.NotEmpty(UpgradeDatabase.upgradeDescriptions);
			Assert.Equal(1, Prefs.GetInt("GameLaunchCount"));
		}
	}

	[Fact]
	public void ASavedPlayerIsLoadedOnTheNextLaunch()
	{
		using (Game game = new Game())
		{
			game.Do("click 0", "frames 3");
			LocalPlayer player = MainController.instance.localPlayer;
			PenguinDescription penguin = PenguinDatabase.GetAllPenguinDescriptionsInShop().Last();
			UpgradeDescription upgradeDescription = UpgradeDatabase.upgradeDescriptions[0];
			player.coins = 1234;
			player.highScore = 567f;
			player.AddItem(penguin.CreateItem());
			player.GetUpgrade(upgradeDescription).level = 1;
			Achievement achievement = player.achievementManager.achievements[0];
			achievement.percentCompleted = 50f;
			MainController.instance.SaveGame();

			game.Restart();
			player = MainController.instance.localPlayer;
			Assert.Equal(2, Prefs.GetInt("GameLaunchCount"));
			Assert.Equal("MainMenuScene(Clone)", game.rootScene);
			Assert.Equal(1234, player.coins);
			Assert.Equal(567f, player.highScore);
			Assert.True(player.OwnsItem(PenguinDatabase.GetAllPenguinDescriptionsInShop().Last()));
			Assert.Equal(1, player.GetUpgrade(UpgradeDatabase.upgradeDescriptions[0]).level);
			Assert.True(player.dailyReward.claimed);
			Assert.Equal(50f, player.achievementManager.achievements.First(a => a.id == achievement.id).percentCompleted, 3);
		}
	}

	[Fact]
	public void ADamagedSaveStartsANewDefaultPlayer()
	{
		using (Game game = new Game())
		{
			game.Do("click 0", "frames 3");
			MainController.instance.localPlayer.coins = 1234;
			game.Do("quit");
			string save = Path.Combine(game.data, "save");
			File.WriteAllBytes(save, File.ReadAllBytes(save)[..^4]);
			game.Start();
			Assert.Equal(1234, MainController.instance.localPlayer.coins);
			game.Do("quit");
			File.WriteAllBytes(save, new byte[] { 1, 2, 3 });

			game.Start();
			Assert.Equal(0, MainController.instance.localPlayer.coins);
			Assert.Equal("DailyRewardScene(Clone)", game.rootScene);
		}
	}
}
