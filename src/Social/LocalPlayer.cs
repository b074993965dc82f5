using System;
using System.Collections.Generic;
using System.IO;
using Achievements;
using Item;
using Upgrades;
using Upgrades.Descriptions;
using Utils;

public class LocalPlayer : Savable {
	public event Action coinsUpdated;

	public float highScore;
	public List<BaseItem> items = new List<BaseItem>();
	public UpgradeGroup upgrades = new UpgradeGroup();
	public DailyReward dailyReward = new DailyReward();
	public PenguinDescription lastSelectedPenguin;
	public AchievementManager achievementManager = new AchievementManager();

	private int _coins;

	public int coins {
		get { return _coins; }
		set {
			_coins = value;
			if (coinsUpdated != null) {
				coinsUpdated();
			}
		}
	}

	public Social.LocalGameUser localGameUser {
		get { return MainController.instance.socialPlatformManager.localGameUser; }
	}

	public static LocalPlayer CreateDefaultPlayer() {
		LocalPlayer player = new LocalPlayer();
		player.upgrades = UpgradeDatabase.CreateDefaultUpgrades();
		player.achievementManager = AchievementManager.CreateDefaultAchievementManager();
		return player;
	}

	public static LocalPlayer CreateFromSaveData(BinaryReader reader) {
		LocalPlayer player = new LocalPlayer();
		player.ReadSaveData(reader);
		return player;
	}

	public bool OwnsItem(Description description) {
		return items.Exists(item => item.description == description);
	}

	public BaseItem FindItemWithDescriptionType<T>() where T : Description {
		return items.Find(item => item.description is T);
	}

	public void AddItem(BaseItem item) {
		items.Add(item);
		PenguinDescription penguinDescription = item.description as PenguinDescription;
		if (penguinDescription != null) {
			GameEvents.UnlockPenguinEvent.Dispatch(MainController.instance.gameEventDispatcher, penguinDescription);
		}
	}

	public void RemoveItem(BaseItem item) {
		items.Remove(item);
	}

	public bool CanAffordCoins(int cost) {
		return coins >= cost;
	}

	public bool CanAffordItem(Description description) {
		return CanAffordCoins(description.cost);
	}

	public void PurchaseItem(Description description) {
		PurchaseItem(description.CreateItem());
	}

	public void PurchaseItem(BaseItem item) {
		coins -= item.description.cost;
		AddItem(item);
	}

	public Upgrade GetUpgrade(UpgradeDescription upgradeDescription) {
		return upgrades.GetUpgrade(upgradeDescription);
	}

	public void ReportNewScore(float score) {
		highScore = Math.Max(highScore, score);
		MainController.instance.socialPlatformManager.ReportScore(score, MainController.instance.distanceRunLeaderboardDescription);
	}

	public void ReportNewPenguinSavedScore(int score) {
		MainController.instance.socialPlatformManager.ReportScore(score, MainController.instance.penguinsSavedLeaderboardDescription);
	}

	public void WriteSaveData(BinaryWriter writer) {
		writer.Write(coins);
		writer.Write(highScore);
		writer.Write(items.Count);
		foreach (BaseItem item in items) {
			BinarySaveUtils.WriteItem(item, writer);
		}
		upgrades.WriteSaveData(writer);
		dailyReward.WriteSaveData(writer);
		BinarySaveUtils.WriteDescription(lastSelectedPenguin, writer);
		achievementManager.WriteSaveData(writer);
	}

	public void ReadSaveData(BinaryReader reader) {
		coins = reader.ReadInt32();
		highScore = reader.ReadSingle();
		int count = reader.ReadInt32();
		for (int i = 0; i < count; i++) {
			items.Add(BinarySaveUtils.ReadItem(reader));
		}
		upgrades.ReadSaveData(reader);
		dailyReward.ReadSaveData(reader);
		lastSelectedPenguin = BinarySaveUtils.ReadDescription(reader) as PenguinDescription;
		achievementManager.ReadSaveData(reader);
	}
}
