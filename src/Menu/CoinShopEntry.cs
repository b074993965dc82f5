/*
 * One coin pack row in the coin shop. `CoinShopMenu` hands it a pack through `SetCoinPack`, and
 * the row shows the coins, price, icon and reward banner. Clicking it starts a store purchase. The
 * row subscribes to the purchase manager's result events for that one purchase and unsubscribes on
 * success, failure or cancel, which also hides the loading overlay. A successful purchase credits
 * coins, grants any unclaimed reward item, saves, and then optionally starts receipt validation
 * with its own pair of listeners.
 */
using UnityEngine;
using Utils;

public class CoinShopEntry : MenuElement {

    private CoinPack coinPack = null;
    public bool isBestValue = false;

    public UILabel priceLabel;
    public UILabel coinsLabel;
    public UISprite iconSprite;
    public AudioClip buyAudioClip;
    public GameObject exclusiveBanner;

    /// <summary>
    /// Stores the pack and redraws immediately. The pack can arrive after `Start`.
    /// </summary>
    public void SetCoinPack(CoinPack coinPack) {
        this.coinPack = coinPack;
        Refresh();
    }

    private void Refresh() {
        if (coinPack != null) {
            coinsLabel.text = coinPack.coinPackDescription.coins.ToString();
            // Packs built without a store product, when the store cannot list products, have no
            // price and the price label is deactivated.
            if (coinPack.purchasableProduct != null) {
                priceLabel.text = coinPack.purchasableProduct.formattedPrice;
            }
            else {
                GameObjectUtils.SetForceInactive(priceLabel.gameObject, true);
            }
            if (coinPack.coinPackDescription.iconName != null) {
                iconSprite.spriteName = coinPack.coinPackDescription.iconName;
                iconSprite.MakePixelPerfect();
            }
            RefreshRewardItemUI();
        }
    }

    /// <summary>
    /// Deactivates the exclusive banner once the player has already claimed the pack's reward item.
    /// Nothing here shows it again.
    /// </summary>
    private void RefreshRewardItemUI() {
        if (exclusiveBanner != null && coinPack.HasRewardItem() && coinPack.HaveClaimedRewardItem(MainController.instance.localPlayer)) {
            GameObjectUtils.SetForceInactive(exclusiveBanner, true);
        }
    }

    public void OnClick() {
        menuBase.uiController.ShowLoadingOverlay();

        // Handlers are added on every click and removed only by `RemoveAllPurchaseListeners`, so
        // each purchase result must eventually arrive to detach them.
        MainController.instance.purchaseManager.purchaseSuccessful += OnPurchaseSuccessful;
        MainController.instance.purchaseManager.purchaseFailed += OnPurchaseFailed;
        MainController.instance.purchaseManager.purchaseCancelled += OnPurchaseCancelled;
        MainController.instance.purchaseManager.PurchaseProduct(coinPack.id, 1);
       
        AnalyticManager.AddEventParam("CoinpackId", coinPack.id);
        AnalyticManager.LogEvent("PurchaseCoinPress");
    }

    private void OnPurchaseSuccessful(PurchaseReceipt receipt) {
        // Every row listens to the same manager events, so only the row whose description id
        // matches the receipt's product id handles it.
        if (receipt.productId == coinPack.coinPackDescription.id.ToString()) {

            RemoveAllPurchaseListeners();

            // Coins are credited and saved here, before receipt validation. The validation
            // handlers below only log analytics.
            MainController.instance.localPlayer.coins += coinPack.coinPackDescription.coins;
            if (coinPack.isBestValue) {
                Prefs.SetValue("purchasedBestValueCoins", true);
            }

            // The reward item is granted only once per player. A repeat purchase gives coins only.
            if (coinPack.HasRewardItem() && !coinPack.HaveClaimedRewardItem(MainController.instance.localPlayer)) {
                Item.BaseItem item = coinPack.CreateRewardItem();
                MainController.instance.localPlayer.AddItem(item);
                RefreshRewardItemUI();
            }

            MainController.instance.SaveGame();

            if (buyAudioClip != null) {
                NGUITools.PlaySound(buyAudioClip);
            }

            AnalyticManager.AddEventParam("CoinpackId", coinPack.id);
            AnalyticManager.LogEvent("PurchaseCoinSucceeded");

            // Sets the "coins" replacement read by the "CoinsHaveBeenAdded" text.
            LocalizationUtils.SetReplacementText("coins", coinPack.coinPackDescription.coins.ToString());
            MainController.instance.platform.showNativeAlert(LocalizationUtils.Get("ThankYou"), LocalizationUtils.Get("CoinsHaveBeenAdded"), new string[] { LocalizationUtils.Get("OK") });
           
            if (MainController.instance.purchaseManager.SupportReceiptValidation()) {
                MainController.instance.purchaseManager.receiptValidationSuccessful += OnReceiptValidationSuccessful;
                MainController.instance.purchaseManager.receiptValidationFailed += OnReceiptValidationFailed;
                MainController.instance.purchaseManager.ValidateReceipt(receipt);
            }
        }
    }
    
    private void OnReceiptValidationSuccessful() {
        RemoveReceiptValidationListeners();
        AnalyticManager.LogEvent("PurchaseReceiptValidationSucceeded");
    }

    /// <summary>
    /// Only detaches its listeners and records the message and pack id. It does not take back the
    /// credited coins.
    /// </summary>
    private void OnReceiptValidationFailed(string message) {
        RemoveReceiptValidationListeners();
        AnalyticManager.AddEventParam("Message", message);
        AnalyticManager.AddEventParam("CoinpackId", coinPack.id);
        AnalyticManager.LogEvent("PurchaseReceiptValidationFailed");
    }

    private void RemoveReceiptValidationListeners() {
        MainController.instance.purchaseManager.receiptValidationSuccessful -= OnReceiptValidationSuccessful;
        MainController.instance.purchaseManager.receiptValidationFailed -= OnReceiptValidationFailed;
    }

    private void OnPurchaseFailed(string message) {
        RemoveAllPurchaseListeners();
        AnalyticManager.AddEventParam("Message", message);
        AnalyticManager.LogEvent("PurchaseCoinFailed");
    }

    private void OnPurchaseCancelled(string message) {
        RemoveAllPurchaseListeners();
    }

    /// <summary>
    /// Also hides the loading overlay shown in `OnClick`, so every purchase outcome path ends with
    /// the overlay removed.
    /// </summary>
    private void RemoveAllPurchaseListeners() {
        menuBase.uiController.HideLoadingOverlay();
        MainController.instance.purchaseManager.purchaseSuccessful -= OnPurchaseSuccessful;
        MainController.instance.purchaseManager.purchaseFailed -= OnPurchaseFailed;
        MainController.instance.purchaseManager.purchaseCancelled -= OnPurchaseCancelled;
    }
}
