/*
 * Unlocks a penguin for liking a Facebook page: a click logs in and checks the like status of the
 * page id from localization, awarding the item if liked. If not, it opens the page once, and when
 * the app next resumes it grants the item without checking again.
 */
using UnityEngine;

public class BuyPenguinLikeButton : MonoBehaviour
{
	private PenguinDescription penguinDescription;
	/// <summary>
	/// Set per click so that a not-liked result opens the page only once.
	/// </summary>
	private bool openLikePage = false;
	/// <summary>
	/// Set once the page is shown and read on the next resume.
	/// </summary>
	private bool likePageOpened = false;
	
	public void SetPenguinDescription(PenguinDescription penguinDescription)
	{
		this.penguinDescription = penguinDescription;
	}

	public void OnClick()
	{
		// Don't process click if it's already owned.
		if(!MainController.instance.localPlayer.OwnsItem(penguinDescription)){
			if(FacebookAccess.IsSupported()){
				
				AnalyticManager.LogEvent("LikeUsPressed");
				
				openLikePage = true;
				// Subscribed per click and removed in OnFacebookLoggedIn, so each click handles
				// one login result.
				FacebookAccess.loginEvent += OnFacebookLoggedIn;
				FacebookAccess.Login (MainController.instance.facebookPermissoins);
				
			}
		}else{
			DebugUtils.AssertFail("Button should not be available to click when player already owns penguin " + penguinDescription.meshName + " in inventory.");
		}
	}
	
	void CheckForLikeStatus()
	{
		FacebookAccess.GetLikeStatus(Localization.instance.Get("MelvadexFacebookPageId"), OnGetLikeStatusCompleted);
	}
	
	void OnFacebookLoggedIn(bool success, string error)
	{
		FacebookAccess.loginEvent -= OnFacebookLoggedIn;

		if(success){
			CheckForLikeStatus();
		}else{
			// Re-enables the button when login fails.
			collider.enabled = true;
		}
	}
	
	void OnGetLikeStatusCompleted(string error, bool liked)
	{
		if(liked){

			// Save state for reference.
			Prefs.SetValue("FacebookLiked", true);
			
			// Auto-award item in inventory.
			if(!MainController.instance.localPlayer.OwnsItem(penguinDescription)){
				MainController.instance.localPlayer.AddItem(penguinDescription.CreateItem());
				SendMessageUpwards("OnPenguinUnlocked", penguinDescription, SendMessageOptions.DontRequireReceiver);

				AnalyticManager.LogEvent("LikeUsSucceeded");
			}
			
			// Enable button again.
			collider.enabled = true;
			
		}else if(openLikePage){
			
			openLikePage = false;
			likePageOpened = true;

			MainController.instance.platform.ShowWebPage(Localization.instance.Get("MelvadexFacebookUrl"));
		}
		else{
			collider.enabled = true;
		}
	}

	void OnApplicationPause(bool pause)
	{
		if(!pause && likePageOpened){
			likePageOpened = false;
			// Passing liked as true takes the award branch, which still skips the item if it is
			// already owned.
			OnGetLikeStatusCompleted(null, true);
		}
	}
}
