/*
 * One day's cell in the daily reward strip. It shows the coin amount and a day caption. Clicking
 * today's cell claims the reward through the owning `DailyRewardMenu` and returns to the main
 * menu.
 */
using UnityEngine;
using Utils;

public class DailyRewardEntry : MenuElement {
	
	public UILabel coinLabel;
	public UILabel dayLabel;
	
	public DailyRewardDescription dailyRewardDescription;
	/// <summary>
	/// Set by `DailyRewardMenu` relative to the current reward: 0 is today, positive values are
	/// future days, negative values are past days.
	/// </summary>
	public int daysFromToday = 0;
	
	public DailyRewardEntry() {
	}
	
	public override void Start () {
		base.Start();
		coinLabel.text = dailyRewardDescription.coins.ToString();
		if (dayLabel != null) {
			// One day ahead reads "Tomorrow". Other days show the count as `daysFromToday` plus 1,
			// so 3 days ahead shows 4.
			if (daysFromToday == 1) {
				dayLabel.text = Localization.instance.Get("Tomorrow");
			}
			else {
				LocalizationUtils.SetReplacementText("count", (daysFromToday+1).ToString());
				dayLabel.text = LocalizationUtils.Get("Day");
			}
		}
	}
	
	public DailyRewardMenu dailyRewardMenu {
		get {
			return menuBase as DailyRewardMenu;
		}
	}
	
	public void OnClick() {
		// Only today's cell reacts. The scene switches whether or not the claim succeeded.
		if (daysFromToday == 0) {
			dailyRewardMenu.TryToClaimDailyReward(dailyRewardDescription);
			MainController.instance.SetRootScene("scenes/MainMenuScene");

            AnalyticManager.AddEventParam("DailyBonusId", dailyRewardDescription.id.ToString());
            AnalyticManager.LogEvent("CollectDailyBonus");
		}
	}
}
