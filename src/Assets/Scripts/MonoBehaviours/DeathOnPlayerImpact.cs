using UnityEngine;

public class DeathOnPlayerImpact : MonoBehaviour {
	public float knockSpeed = 15.0f;
	public float knockGravity = 25.0f;
	public float destroyDelay = 2.0f;

	private bool knocked;
	private Vector3 knockVelocity;

	public void OnPlayerHit(ControllerColliderHit collision) {
		MonsterController player = MainGame.instance.playerController;

		if (!player.IsDead()) {
			player.SendMessage("OnImpactDeath");
		}
	}

	public void OnInvinciblePlayerHit(ControllerColliderHit collision) {
		if (!knocked) {
			knocked = true;
			MainGame.instance.playerController.SendMessage("OnImpactDestroy", SendMessageOptions.DontRequireReceiver);

			foreach (Collider obstacleCollider in GetComponentsInChildren<Collider>()) {
				obstacleCollider.enabled = false;
			}

			MainController.instance.AttachToRootScene(transform);
			knockVelocity = (collision.moveDirection.normalized + new Vector3(0.0f, 1.0f, 0.0f)) * knockSpeed;
			Destroy(gameObject, destroyDelay);
		}
	}

	public void Update() {
		if (knocked) {
			knockVelocity.y -= knockGravity * Time.deltaTime;
			transform.position += knockVelocity * Time.deltaTime;
		}
	}
}
