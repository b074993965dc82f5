/*
 * Fish pickup behaviour, plus the description type that sets each fish kind's appear chance. When
 * the player enters the trigger, the player receives OnPickup with this component. The pickup is
 * then removed through GameObjectPoolAwareDestroy, and a particle effect and a coin-bound flying
 * icon are spawned. Scale and rotation are restored on disable.
 */
using UnityEngine;
using Upgrades.Descriptions;

public class FishPickup : MonoBehaviour {
	public int coins = 1;
	public GameObject flycon;

	private Vector3 defaultScale;
	private Quaternion defaultRotation;
	
	public void Awake() {
		defaultScale = transform.localScale;
		defaultRotation = transform.rotation;
	}

	public void OnEnable() {
		FishMagnetEffect fishMagnet = GetComponentInChildren<FishMagnetEffect>();
		if (fishMagnet != null) {
			// Disabling the magnet fires its OnDisable, which destroys it, so a re-enabled pickup
			// starts without a leftover magnet.
			fishMagnet.enabled = false;
			fishMagnet.gameObject.collider.enabled = false;
		}
	}

	public void OnDisable() {
		transform.localScale = defaultScale;
		transform.rotation = defaultRotation;
	}
	
	public void OnTriggerEnter(Collider other) {
		if (other.gameObject.tag == "Player") {
			other.gameObject.SendMessage("OnPickup", this);
			
			Utils.GameObjectUtils.GameObjectPoolAwareDestroy(gameObject);
			
			// show effects
			GameObject pickupParticleEffect = MainGame.instance.InstantiateEffectGameObject("ParticlePrefabs/pickup_particles");
			pickupParticleEffect.transform.position = transform.position + other.transform.forward*4;
			GameObject flyconGameObject = MainGame.instance.InstantiateEffectGameObject(flycon);
			FishPickupFlycon flyconComponent = flyconGameObject.GetComponent<FishPickupFlycon>();
			flyconComponent.startPosition = transform.position;
			flyconComponent.targetTransform = MainGame.instance.coinIcon.transform;
			flyconComponent.Restart();
		}
	}

}

public class FishPickupDescription : Description {
	public string prefabName;
	public Upgrades.Descriptions.FishUpgradeDescription _fishUpgradeDescription;
	
	/// <summary>
	/// Looked up on first access and cached in the public field.
	/// </summary>
	public Upgrades.Descriptions.FishUpgradeDescription fishUpgradeDescription {
		get {
			if (_fishUpgradeDescription == null) {
				_fishUpgradeDescription = Upgrades.UpgradeDatabase.GetUpgradeDescription<Upgrades.Descriptions.FishUpgradeDescription>();
			}
			
			return _fishUpgradeDescription;
		}
	}

	public virtual float GetAppearPercentage(LevelContext levelContext) {
		FishUpgradeDescription fishUpgradeDescription = this.fishUpgradeDescription;
		Upgrades.Upgrade upgrade = levelContext.GetLocalPlayer().GetUpgrade(fishUpgradeDescription);
		
		FishPickupTypeUpgradeComponent component = fishUpgradeDescription.GetLatestMatchingFishPickupTypeUpgradeComponent(this, upgrade.level);
		// The latest component matching the player's upgrade level applies only once its distance
		// is reached. For example, with a distance of 500 and 400 travelled, the chance is 0.
		if (component != null && levelContext.distanceTravelled >= component.distance) {
			return component.chancePercent;
		}
		
		return 0;
	}
}
