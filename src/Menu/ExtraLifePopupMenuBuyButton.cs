/*
 * Buy button of the extra life popup. It spends coins on the extra life item when the player can
 * afford it, or otherwise opens the not-enough-coins menu.
 */
using UnityEngine;
using Utils;

public class ExtraLifePopupMenuBuyButton : PurchaseMenuElement {
    public AudioClip buttonPressSound;

    public ExtraLifePopupMenu extraLifePopupMenu {
        get {
            return menuBase as ExtraLifePopupMenu;
        }
    }

    private void OnClick() {
        LocalPlayer localPlayer = MainController.instance.localPlayer;
        // On success the popup closes before the game is told it completed, then the purchase
        // sound plays and the event is logged.
        if (localPlayer.CanAffordItem(extraLifePopupMenu.inGameExtraLifeDescription)) {
            Item.BaseItem item = extraLifePopupMenu.inGameExtraLifeDescription.CreateItem();
            localPlayer.PurchaseItem(item);
            menuBase.Deactivate();
            MainGame.instance.OnExtraLifePopupCompleted();
            if (purchaseMenuBase.defaultBuyAudioClip != null) {
                NGUITools.PlaySound(purchaseMenuBase.defaultBuyAudioClip);
            }
            // The distance is snapped with `MathUtils.SnapToValue` and 100 before logging.
            AnalyticManager.AddEventParam("Distance", MathUtils.SnapToValue(MainGame.instance.distance, 100f).ToString());
            AnalyticManager.LogEvent("IngameExtraLifePurchased");
        }
        else {
            if (buttonPressSound != null) {
                NGUITools.PlaySound(buttonPressSound);
            }
            if (purchaseMenuBase != null) {
                purchaseMenuBase.ShowNotEnoughCoinsMenu();
            }
        }
    }
}
