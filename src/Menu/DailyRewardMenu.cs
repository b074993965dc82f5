/*
 * Builds the daily reward strip from every daily reward description, marking each day as claimed,
 * collectable or future according to the player's consecutive claim count. The reward cycle
 * repeats once the count passes the number of descriptions. `TryToClaimDailyReward` credits coins
 * only when the player's daily reward accepts the claim.
 */
using System.Collections.Generic;
using UnityEngine;
using Utils;

public class DailyRewardMenu : MenuBase {
	
	public GameObject claimedEntryPrefab;
	public GameObject collectEntryPrefab;
	public GameObject futureEntryPrefab;
	public UIGrid entryGrid;
	
	private DailyReward dailyReward;

    private void OnEnable() {
        AnalyticManager.LogScreen("Daily Bonus Screen");
    }

    public void Start() {
		dailyReward = MainController.instance.localPlayer.dailyReward;
		// Brings the reward state up to date before it is read below.
		dailyReward.Update();
		
		List<DailyRewardDescription> dailyRewardDescriptions = DescriptionDatabase.FindDescriptions<DailyRewardDescription>();
		// Wraps the streak around the description list. With 7 descriptions and 9 consecutive
		// days, index 2 is today: entries 0 and 1 are claimed and entries 3 to 6 are in the
		// future.
		int sequenceIndex = dailyReward.consecutiveClaimDays % dailyRewardDescriptions.Count;
		
		for (int i = 0; i < dailyRewardDescriptions.Count; i++) {
			GameObject prefab = null;
			if (i < sequenceIndex) {
				prefab = claimedEntryPrefab;
			}
			else if (i == sequenceIndex) {
				// Today's cell shows as claimed once collected and as collectable until then.
				prefab = dailyReward.claimed ? claimedEntryPrefab : collectEntryPrefab;
			}
			else {
				prefab = futureEntryPrefab;
			}
			
			GameObject newEntry = GameObjectUtils.InstantiateGameObject(prefab.gameObject, entryGrid.transform);
			newEntry.name = i.ToString();
			DailyRewardEntry dailyRewardEntry = newEntry.GetComponent<DailyRewardEntry>();
			dailyRewardEntry.dailyRewardDescription = dailyRewardDescriptions[i];
			// For example, with today at index 2, entry 5 gets 3 and entry 0 gets -2.
			dailyRewardEntry.daysFromToday = i - sequenceIndex;
		}
		entryGrid.Reposition();
	}

	public void TryToClaimDailyReward(DailyRewardDescription description) {
		// A refused claim adds no coins.
		if (dailyReward.Claim()) {
			MainController.instance.localPlayer.coins += description.coins;
		}
	}
}
