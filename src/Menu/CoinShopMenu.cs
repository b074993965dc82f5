/*
 * Runs the coin shop screen. It loads every coin pack description once, then on each enable builds
 * one row per pack. When the purchase manager can list store products, it requests them by
 * description id, keeps only packs that have a matching product, marks the best-value pack by
 * coins per price unit, and builds rows from those. Otherwise it builds rows for every
 * description, taking the best-value flag from the data. The best-value pack reuses a single
 * pre-placed entry instead of a prefab copy. On disable, listeners are detached and all other rows
 * are destroyed.
 */
using System.Collections.Generic;
using UnityEngine;
using Utils;

public class CoinShopMenu : MenuBase {

    public CoinShopEntry coinShopEntryPrefab;
    public CoinShopEntry coinShopBestValueEntry;
    public UIGrid coinShopEntryGrid;
    public GameObject loadingAnimation;

    private CoinPackDescription[] coinPackDescriptions;

    private void Awake() {
        List<CoinPackDescription> coinPackDescriptionList = DescriptionDatabase.FindDescriptions<CoinPackDescription>();
        coinPackDescriptions = coinPackDescriptionList.ToArray();
    }

    private void OnEnable() {
        // The best-value entry starts deactivated on each showing and is reactivated only if some
        // pack is marked best value.
        GameObjectUtils.SetForceInactive(coinShopBestValueEntry.gameObject, true);
        AnalyticManager.LogScreen("Coin Shop Screen");

        PurchaseManager purchaseManager = MainController.instance.purchaseManager;
        if (purchaseManager.SupportPurchasableProducts()) {
            GameObjectUtils.SetForceInactive(loadingAnimation, false);
            // Product queries use each description's id as a string, the same form that
            // `FindPurchasableProduct` and the purchase receipts compare against.
            string[] queryProductItems = new string[coinPackDescriptions.Length];
            for (int i = 0; i < coinPackDescriptions.Length; i++) {
                queryProductItems[i] = coinPackDescriptions[i].id.ToString();
            }
            // Request listeners are removed by either result handler or by `OnDisable`, so a reply
            // that arrives after the screen closes is ignored.
            purchaseManager.purchasableProductsReceived += OnPurchasablePorductsReceived;
            purchaseManager.requestPurchasableProductsFailed += OnRequestPurchasablePorductsFailed;
            purchaseManager.RequestPurchasableProducts(queryProductItems);
        }
        else {
            GameObjectUtils.SetForceInactive(loadingAnimation, true);
            List<CoinPack> productCoinPacks = new List<CoinPack>();
            foreach (CoinPackDescription coinPackDescription in coinPackDescriptions) {
                CoinPack coinPack = new CoinPack();
                coinPack.coinPackDescription = coinPackDescription;
                coinPack.isBestValue = coinPackDescription.bestValue;
                productCoinPacks.Add(coinPack);
            }
            CreateCoinShopEntries(productCoinPacks);
        }
    }

    private void OnDisable() {
        RemoveRequestPurchasableProductsListeners();

        // The best-value entry is kept because it is part of the screen layout, not created per
        // showing.
        CoinShopEntry[] coinShopEntries = GetComponentsInChildren<CoinShopEntry>(true);
        foreach (CoinShopEntry coinShopEntry in coinShopEntries) {
            if (coinShopEntry != coinShopBestValueEntry) {
                Destroy(coinShopEntry.gameObject);
            }
        }

        // Hides any native loading animation left visible when the screen closes.
        if (MainController.instance.platform.SupportNativeLoadingAnimation()) {
            MainController.instance.platform.HideNativeLoadingAnimation();
        }
    }

    private void RemoveRequestPurchasableProductsListeners() {
        PurchaseManager purchaseManager = MainController.instance.purchaseManager;
        purchaseManager.purchasableProductsReceived -= OnPurchasablePorductsReceived;
        purchaseManager.requestPurchasableProductsFailed -= OnRequestPurchasablePorductsFailed;
    }

    public void ResetPosition() {
        coinShopEntryGrid.Reposition();
    }

    /// <summary>
    /// Builds packs in description order, dropping any description the store returned no product
    /// for.
    /// </summary>
    private void OnPurchasablePorductsReceived(List<PurchasableProduct> products) {
        RemoveRequestPurchasableProductsListeners();
        GameObjectUtils.SetForceInactive(loadingAnimation, true);
        List<CoinPack> productCoinPacks = new List<CoinPack>();
        foreach (CoinPackDescription coinPackDescription in coinPackDescriptions) {
            PurchasableProduct product = FindPurchasableProduct(products, coinPackDescription.id.ToString());
            if (product != null) {
                CoinPack coinPack = new CoinPack();
                coinPack.coinPackDescription = coinPackDescription;
                coinPack.purchasableProduct = product;
                productCoinPacks.Add(coinPack);
            }
        }
        // Must run before `CreateCoinShopEntries`, which uses `isBestValue` to choose between the
        // shared entry and a new prefab copy.
        SetBestValueCoinPack(productCoinPacks);
        CreateCoinShopEntries(productCoinPacks);
    }

    private void CreateCoinShopEntries(List<CoinPack> coinPacks) {
        int coinPackEntryIndex = 0;
        foreach (CoinPack coinPack in coinPacks) {
            GameObject menuEntryGameObject;
            if (coinPack.isBestValue) {
                menuEntryGameObject = coinShopBestValueEntry.gameObject;
                GameObjectUtils.SetForceInactive(coinShopBestValueEntry.gameObject, false);
            }
            else {
                menuEntryGameObject = GameObjectUtils.InstantiateGameObject(coinShopEntryPrefab.gameObject, coinShopEntryGrid.transform);
            }
            // Names each row by its position in the pack list, starting at "0".
            menuEntryGameObject.name = (coinPackEntryIndex++).ToString();
            CoinShopEntry coinShopEntry = menuEntryGameObject.GetComponent<CoinShopEntry>();
            coinShopEntry.SetCoinPack(coinPack);
        }

        ResetPosition();
    }

    private void OnRequestPurchasablePorductsFailed(string error) {
        RemoveRequestPurchasableProductsListeners();
        GameObjectUtils.SetForceInactive(loadingAnimation, true);
		DebugUtils.Log ("OnRequestPurchasablePorductsFailed: " + error);
    }

    private CoinPackDescription FindCoinPackDescription(List<CoinPackDescription> descriptions, string id) {
        foreach (CoinPackDescription coinPackDescription in descriptions) {
            if (coinPackDescription.id.ToString() == id) {
                return coinPackDescription;
            }
        }
        return null;
    }

    private PurchasableProduct FindPurchasableProduct(List<PurchasableProduct> products, string id) {
        foreach (PurchasableProduct product in products) {
            if (product.productIdentifier == id) {
                return product;
            }
        }
        return null;
    }

    /// <summary>
    /// Marks exactly one pack as best value and clears the flag on the rest. Only the first pack is
    /// chosen when no other pack beats it. For ratios 90, 110 and 110 with prices 1, 5 and 10, the
    /// second pack replaces the first, and the third then wins the tie by its higher price. Returns
    /// null for an empty list.
    /// </summary>
    private CoinPack SetBestValueCoinPack(List<CoinPack> coinPacks) {
        CoinPack bestValueCoinPack = null;
        foreach (CoinPack coinPack in coinPacks) {
            if (bestValueCoinPack == null || IsBetterValue(bestValueCoinPack, coinPack)) {
                if (bestValueCoinPack != null) {
                    bestValueCoinPack.isBestValue = false;
                }
                bestValueCoinPack = coinPack;
                bestValueCoinPack.isBestValue = true;
            }
            else {
                coinPack.isBestValue = false;
            }
        }
        return bestValueCoinPack;
    }

    /// <summary>
    /// Uses `purchasableProduct.price`, so it needs packs built from store products, which is the
    /// only path that calls it.
    /// </summary>
    private bool IsBetterValue(CoinPack currentCoinPack, CoinPack coinPack) {
        float currentRatio = currentCoinPack.CalculateCoinsPerPriceUnitRatio();
        float otherRatio = coinPack.CalculateCoinsPerPriceUnitRatio();
        if (otherRatio > currentRatio) {
            return true;
        }
        else if (otherRatio == currentRatio && coinPack.purchasableProduct.price > currentCoinPack.purchasableProduct.price) {
            return true;
        }
        return false;
    }
}
