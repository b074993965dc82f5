/*
 * Turns an animated kinematic object into a free physics body when the player hits it, or when it
 * collides while still kinematic. OnPushed stops its animation, makes it dynamic, attaches it to
 * the scene root, changes its layer and enables any DestroyTimer.
 */
using UnityEngine;

public class PushedByPlayer : MonoBehaviour {
	public int layerAfterPushed = 10;

	public float pushPower = 2.0f;

	public void OnPlayerHit(ControllerColliderHit collision) {
		Rigidbody controlledBody = rigidbody;
		if (controlledBody != null) {
			OnPushed();
			// The force is the player's normalized move direction times pushPower, applied at the
			// contact point.
			controlledBody.AddForceAtPosition(collision.moveDirection.normalized * pushPower, collision.point);
		}
	}

	public void OnInvinciblePlayerHit(ControllerColliderHit collision) {
		OnPlayerHit(collision);
	}

	public void OnCollisionEnter(Collision collisionInfo) {
		Rigidbody controlledBody = rigidbody;
		if (controlledBody != null && controlledBody.isKinematic) {
			OnPushed();
			collisionInfo.collider.rigidbody.velocity = collisionInfo.relativeVelocity;
		}
	}

	private void OnPushed() {
		animation.Stop();
		animation.enabled = false;

		rigidbody.isKinematic = false;
		MainController.instance.AttachToRootScene(transform);
		gameObject.layer = layerAfterPushed;

		DestroyTimer destroyTimer = GetComponent<DestroyTimer>();
		if (destroyTimer != null) {
			destroyTimer.enabled = true;
		}
	}
}
