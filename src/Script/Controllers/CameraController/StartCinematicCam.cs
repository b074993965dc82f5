using UnityEngine;

public class StartCinematicCam : CameraBehaviour
{
	public float duration = 2.0f;
	public Vector3 startOffset = new Vector3(3.0f, 2.0f, 6.0f);

	private float startTime;

	public override void OnEnable()
	{
		base.OnEnable();
		startTime = Time.time;
	}

	public void LateUpdate()
	{
		MonsterChaseCamera chaseCamera = GetComponent<MonsterChaseCamera>();
		float t = (Time.time - startTime) / duration;

		if (t >= 1.0f)
		{
			chaseCamera.enabled = true;
			chaseCamera.ResetCameraInstantly();
			return;
		}

		Transform player = MainGame.instance.playerController.cachedTransform;
		Vector3 startPosition = player.position + player.rotation * startOffset;
		float smoothT = t * t * (3.0f - 2.0f * t);

		transform.position = Vector3.Lerp(startPosition, chaseCamera.GetTargetPosition(), smoothT);
		transform.rotation = Quaternion.Lerp(Quaternion.LookRotation(player.position - startPosition), chaseCamera.GetTargetRotation(), smoothT);
	}
}
