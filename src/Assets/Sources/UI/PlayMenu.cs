/*
 * Penguin selection menu that shows either the play button or one unlock button for the selected
 * penguin. Selecting a different penguin, or receiving OnPenguinUnlocked from a child buy button,
 * reruns RefreshBuyButton, which force-hides every other button.
 */
using UnityEngine;

public class PlayMenu : PurchaseMenuBase
{
	public BuyPenguinButton buyPenguinButton;
	public BuyPenguinLikeButton buyPenguinLikeButton;
	public BuyPenguinCoinShopButton buyPenguinCoinShopButton;
	public GameObject playButton;
	
	GameObject[] buyButtons;

	PenguinDescription selectedPenguinDescription;
	
	bool started = false;
	
	void OnEnable()
	{
		// The first OnEnable comes before Start, so the refresh waits until Start has run; later
		// enables refresh at once.
		if(started)RefreshBuyButton();
		AnalyticManager.LogScreen("Player Selection Screen");
	}
	
	void Awake()
	{
		buyButtons = new GameObject[]{
			buyPenguinButton.gameObject,
			buyPenguinLikeButton.gameObject,
			buyPenguinCoinShopButton.gameObject
		};
	}
	
	void Start()
	{
		started = true;
	}
	
	public void SetSelectedPenguinDescription(PenguinDescription selectedPenguinDescription)
	{
		// Reference comparison: choosing the same description again does nothing.
		if(this.selectedPenguinDescription != selectedPenguinDescription){
			this.selectedPenguinDescription = selectedPenguinDescription;
			RefreshBuyButton();
		}
	}
	
	void RefreshBuyButton()
	{
		GameObject buyButton = playButton;
		
		// We need to check if the character can be purchased.
		if(selectedPenguinDescription.RequiresUnlock() && !MainController.instance.localPlayer.OwnsItem(selectedPenguinDescription)){
			
			Utils.GameObjectUtils.SetForceInactive(playButton, true);

			// Checked in order: coin purchase, then Facebook like, then the best-value coin
			// requirement; the first match wins.
			if(selectedPenguinDescription.IsPurchasable()){
				buyButton = buyPenguinButton.gameObject;
				buyPenguinButton.SetPenguinDescription(selectedPenguinDescription);
			}
			else if(selectedPenguinDescription.ContainsRequirement<Requirements.HasFacebookLikeRequirement>()){
				buyButton = buyPenguinLikeButton.gameObject;
				buyPenguinLikeButton.SetPenguinDescription(selectedPenguinDescription);
			}
			else if(selectedPenguinDescription.ContainsRequirement<Requirements.HasPurchasedBestValueCoinsRequirement>()){
				buyButton = buyPenguinCoinShopButton.gameObject;
			}
		}

		foreach(GameObject go in buyButtons){
			if(go != buyButton){
				Utils.GameObjectUtils.SetForceInactive(go, true);
			}
		}
		
		// If a locked penguin matches none of the three checks, buyButton is still playButton and
		// this line shows it again.
		Utils.GameObjectUtils.SetForceInactive(buyButton, false);
	}
	
	public void OnPenguinUnlocked(PenguinDescription penguinDescription)
	{
		RefreshBuyButton();
	}
}                       
