/*
 * Magnet child on a fish pickup. Once the player enters its trigger, it turns off its collider and
 * drags the parent pickup toward the player in every LateUpdate.
 */
using UnityEngine;

public class FishMagnetEffect : MonoBehaviour {
	private MonsterController playerController;
	private Transform target;
	
	private Transform thisTransform;
	private Transform parentTransform;
	
	public void Start() {
		thisTransform = transform;
		parentTransform = transform.parent;
	}
	
	public void OnDisable() {
		Destroy(gameObject);
	}
	
	public void LateUpdate() {
		if (target != null) {
			// Each frame closes deltaTime×10 of the gap, about one sixth at 60 fps, and adds half
			// the player's motion for that frame.
			parentTransform.position = Vector3.Lerp(thisTransform.position, target.position, Time.deltaTime*10) + playerController.GetVelocity()/2*Time.deltaTime;
		}
	}
	
	public void OnTriggerEnter(Collider other) {
		if (other.gameObject.tag == "Player") {
			playerController = other.gameObject.GetComponent<MonsterController>();
			target = other.transform;
			collider.enabled = false;
		}
	}

}
