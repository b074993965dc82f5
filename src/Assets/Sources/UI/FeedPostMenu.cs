/*
 * Popup for a newly unlocked penguin that shows its icon and, if the share box is checked,
 * publishes a Facebook unlock action before closing.
 */
using UnityEngine;

public class FeedPostMenu : MenuBase
{
	public UISprite pengiunIconSprite;
	public UICheckbox shareCheckbox;
	
	public PenguinDescription penguinDescription;
	
	bool posted = false;
	
	void OnEnable()
	{
		AnalyticManager.LogScreen("Penguin Unlocked Popup");
	}
	
	public void SetPenguin(PenguinDescription penguinDescription)
	{
		this.penguinDescription = penguinDescription;
		pengiunIconSprite.spriteName = penguinDescription.iconName;
	}
	
	public void TryPostFeed()
	{
		if(shareCheckbox.isChecked){
			string penguinId = penguinDescription.id.ToString();
			// The Open Graph object URL ends in item followed by the penguin id.
			string ogObjectPath = "http://www.game-studio.example/penguins/fb/og/og.php?object=item" + penguinId;
			
			// Post feed.
			FacebookAccess.PublishAction("unlock", "penguin", ogObjectPath, OnPublishComplete);
			AnalyticManager.LogEvent("PenguinUnlockFeedShared");
		}
		
		// Closes the popup whether or not sharing was chosen.
		Deactivate();
	}
	
	void OnPublishComplete(string error, object obj)
	{
	}
	
	public void OnComplete(string error, object obj)
	{
		// A null or empty error counts as success; otherwise the error text is attached to the
		// failure event.
		if(string.IsNullOrEmpty(error)){
			AnalyticManager.LogEvent("PenguinUnlockFeedSharedSuccess");
		}else{
			AnalyticManager.AddEventParam("Error", error);
			AnalyticManager.LogEvent("PenguinUnlockFeedSharedFailed");
		}
	}
}
