/*
 * Buy button for a penguin priced in coins: a click purchases it through the local player when
 * affordable and notifies parent objects, otherwise opens the not-enough-coins menu.
 */
using UnityEngine;

public class BuyPenguinButton : PurchaseMenuElement
{
	public UILabel costLabel;
	
	private PenguinDescription penguinDescription;
	
	void Awake()
	{
		// Replaces any inspector value with the first UILabel found among the children.
		costLabel = GetComponentInChildren<UILabel>();
	}
	
	public void SetPenguinDescription(PenguinDescription penguinDescription)
	{
		this.penguinDescription = penguinDescription;
		
		if(costLabel != null){
			costLabel.text = penguinDescription.cost.ToString();
		}
	}

	public void OnClick()
	{
		if(!MainController.instance.localPlayer.OwnsItem(penguinDescription)){
			
			if(MainController.instance.localPlayer.CanAffordItem(penguinDescription)){
				
				MainController.instance.localPlayer.PurchaseItem(penguinDescription);
				// Parents such as PlayMenu can handle OnPenguinUnlocked to refresh their buttons;
				// no receiver is required.
				SendMessageUpwards("OnPenguinUnlocked", penguinDescription, SendMessageOptions.DontRequireReceiver);

				if(purchaseMenuBase.defaultBuyAudioClip != null){
					NGUITools.PlaySound(purchaseMenuBase.defaultBuyAudioClip);
				}
			
			}else{
				
				if(purchaseMenuBase != null){
					purchaseMenuBase.ShowNotEnoughCoinsMenu();
				}
			}
		}else{
			DebugUtils.AssertFail("Button should not be available to click when player already owns penguin " + penguinDescription.meshName + " in inventory.");
		}
	}
}
