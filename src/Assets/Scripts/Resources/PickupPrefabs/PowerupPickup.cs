/*
 * On contact with the player, sends OnPowerupPickup with itself, destroys its object and spawns
 * its particle effect, if one is set, at its position.
 */
using UnityEngine;

public class PowerupPickup : MonoBehaviour {
	public GameObject pickupParticleEffect;
	public int powerupDescriptionId;

	public void OnTriggerEnter(Collider other) {
		if (other.gameObject.tag == "Player") {
			other.gameObject.SendMessage("OnPowerupPickup", this);
			DestroyObject(gameObject);
			
			if (pickupParticleEffect != null) {
				GameObject clone = MainGame.instance.InstantiateEffectGameObject(pickupParticleEffect);
				clone.transform.position = transform.position;
			}
		}
	}
}
