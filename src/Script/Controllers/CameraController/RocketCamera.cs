using UnityEngine;

public class RocketCamera : CameraBehaviour
{
	public float height = 3.0f;
	public float distance = 10.0f;
	public float damping = 3.0f;

	public void LateUpdate()
	{
		Transform rocket = MainGame.instance.playerController.cachedTransform;
		Vector3 forward = rocket.forward;
		forward.y = 0.0f;

		Vector3 targetPosition = rocket.position - forward.normalized * distance + new Vector3(0.0f, height, 0.0f);
		float t = Utils.MathUtils.Min2(Time.deltaTime * damping, 1.0f);

		transform.position = Vector3.Lerp(transform.position, targetPosition, t);
		transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(rocket.position - transform.position), t);
	}
}
