using UnityEngine;
using Upgrades;

public class FishMagnetPowerup : ActivePowerup {
	public AudioClip loopAudioClip;
	
	private AudioSource audioSource;
	private FishMagnetPickupModifier pickupModifier;
	
	public override void Restart() {
		base.Restart();

		// equip vacuum on penguin
		PenguinParts.ShowPart(playerController.gameObject, PenguinParts.VACUUM);

		// find all fish in the scene and add fish magnet to it
		SetFishMagnetEffectOnAllFishPickups(true);
		
		// add fish magnet to newly created fish
		pickupModifier = new FishMagnetPickupModifier(this);
		// Covers pickups generated from now on. Finish removes this same instance.
		MainGame.instance.fishPickupGenerator.AddPickupModifier(pickupModifier);
		
		// A fresh source on every Restart, destroyed in Finish. With no clip it stays silent.
		audioSource = gameObject.AddComponent<AudioSource>();
		if (loopAudioClip != null) {
			audioSource.loop = true;
			Utils.AudioUtils.PlaySound(audioSource, loopAudioClip);
		}
	}

	private void OnFishPickupGenerated(GameEvents.FishPickupGeneratedEvent fishPickupGeneratedEvent) {
		SetFishMagnetEffect(fishPickupGeneratedEvent.pickup, true);
	}
	
	public override void Finish() {
		base.Finish();
		
		// remove vacuum from penguin
		PenguinParts.HidePart(playerController.gameObject, PenguinParts.VACUUM);

		// find all fish in the scene and remove fish magnet effect
		SetFishMagnetEffectOnAllFishPickups(false);

		MainGame.instance.fishPickupGenerator.RemovePickupModifier(pickupModifier);
		
		audioSource.Stop();
		Destroy(audioSource);
	}
	
	private void SetFishMagnetEffectOnAllFishPickups(bool enable) {
		GameObject[] currentFishPickups = GameObject.FindGameObjectsWithTag("FishPickup");
		foreach (GameObject fishPickup in currentFishPickups) {
			SetFishMagnetEffect(fishPickup, enable);
		}
	}
	
	public void SetFishMagnetEffect(GameObject fishPickup, bool enable) {
		FishMagnetEffect fishMagnetEffect = fishPickup.GetComponentInChildren<FishMagnetEffect>();
		if (enable) {
			// Skips pickups that already have a magnet, so enabling twice doesn't stack two.
			if (fishMagnetEffect == null) {
				GameObjectDatabase.instance.InstantiateGameObject("PickupPrefabs/fish_magnet", fishPickup.transform);
			}
		} else {
			if (fishMagnetEffect != null) {
				// Destroys the effect's whole child object.
				Destroy(fishMagnetEffect.gameObject);
			}
		}
	}
}
