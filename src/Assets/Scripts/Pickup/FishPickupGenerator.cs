using UnityEngine;
using System.Collections.Generic;

public class FishPickupGenerator
{
	public static FishPickupDescription[] fishPickupDescriptions = new FishPickupDescription[]
	{
		new YellowFishPickupDescription(),
		new RedFishPickupDescription(),
		new BlueFishPickupDescription(),
		new GreenFishPickupDescription(),
	};

	public static FishPickupDescription defaultFishPickupDescription = fishPickupDescriptions[0];

	private const int maxPooledPickups = 100;

	private Utils.GameObjectPoolGroup pickupPoolGroup = new Utils.GameObjectPoolGroup(maxPooledPickups);
	private List<PickupModifier> pickupModifiers = new List<PickupModifier>();

	public static T GetFishPickupDescription<T>() where T : FishPickupDescription
	{
		foreach (FishPickupDescription fishPickupDescription in fishPickupDescriptions)
		{
			if (fishPickupDescription is T)
			{
				return fishPickupDescription as T;
			}
		}

		return null;
	}

	public void Reset()
	{
		pickupModifiers.Clear();
	}

	public void AddPickupModifier(PickupModifier pickupModifier)
	{
		pickupModifiers.Add(pickupModifier);
	}

	public void RemovePickupModifier(PickupModifier pickupModifier)
	{
		pickupModifiers.Remove(pickupModifier);
	}

	public void GenerateFishPickups(LevelContext levelContext, List<Vector3> positions, Transform parent)
	{
		FishPickupDescription fishPickupDescription = ChooseFishPickupDescription(levelContext);

		foreach (Vector3 position in positions)
		{
			CreateFishPickup(fishPickupDescription, position, parent);
		}
	}

	public void SwapFishPickup(FishPickupDescription fishPickupDescription, GameObject fishPickup)
	{
		CreateFishPickup(fishPickupDescription, fishPickup.transform.position, fishPickup.transform.parent);

		Utils.GameObjectUtils.GameObjectPoolAwareDestroy(fishPickup);
	}

	private FishPickupDescription ChooseFishPickupDescription(LevelContext levelContext)
	{
		foreach (FishPickupDescription fishPickupDescription in fishPickupDescriptions)
		{
			if (fishPickupDescription != defaultFishPickupDescription && Random.value * 100.0f < fishPickupDescription.GetAppearPercentage(levelContext))
			{
				return fishPickupDescription;
			}
		}

		return defaultFishPickupDescription;
	}

	private void CreateFishPickup(FishPickupDescription fishPickupDescription, Vector3 position, Transform parent)
	{
		GameObject pickup = pickupPoolGroup.BorrowGameObject(fishPickupDescription.prefabName);
		pickup.transform.parent = parent;
		pickup.transform.position = position;

		foreach (PickupModifier pickupModifier in pickupModifiers)
		{
			pickup = pickupModifier.ModifyPickup(pickup);
		}

		GameEvents.FishPickupGeneratedEvent.Dispatch(MainController.instance.gameEventDispatcher, pickup);
	}
}
