public class CoinPack {
	public CoinPackDescription coinPackDescription;
	public PurchasableProduct purchasableProduct;
	public bool isBestValue;

	public string id {
		get {
			return coinPackDescription.id.ToString();
		}
	}

	public float CalculateCoinsPerPriceUnitRatio() {
		return coinPackDescription.coins / purchasableProduct.price;
	}

	public bool HasRewardItem() {
		return coinPackDescription.rewardItemId != 0;
	}

	public bool HaveClaimedRewardItem(LocalPlayer localPlayer) {
		return localPlayer.OwnsItem(DescriptionDatabase.FindDescription(coinPackDescription.rewardItemId));
	}

	public Item.BaseItem CreateRewardItem() {
		return DescriptionDatabase.FindDescription(coinPackDescription.rewardItemId).CreateItem();
	}
}
