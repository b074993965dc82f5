using UnityEngine;

public class MonsterChaseCamera : CameraBehaviour
{
	public float height = 4.0f;
	public float distance = 6.0f;
	public float damping = 5.0f;

	private bool dead;
	private bool watchPlayer;

	public override void OnEnable()
	{
		base.OnEnable();
		dead = false;
	}

	public void LateUpdate()
	{
		MonsterController player = MainGame.instance.playerController;
		float t = Utils.MathUtils.Min2(Time.deltaTime * damping, 1.0f);

		if (dead && !player.IsDead())
		{
			dead = false;
		}

		if (!dead)
		{
			transform.position = Vector3.Lerp(transform.position, GetTargetPosition(), t);
			transform.rotation = Quaternion.Lerp(transform.rotation, GetTargetRotation(), t);
		}
		else if (watchPlayer)
		{
			transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(player.cachedTransform.position - transform.position), t);
		}
	}

	private Vector3 GetPivot()
	{
		MonsterController player = MainGame.instance.playerController;
		Vector3 pivot = player.cachedTransform.position;
		pivot.y = player.GetCameraHeight();
		return pivot;
	}

	private Vector3 GetTrackForward()
	{
		Vector3 forward = MainGame.instance.playerController.GetCameraRotation() * Vector3.forward;
		forward.y = 0.0f;
		return forward.normalized;
	}

	public Vector3 GetTargetPosition()
	{
		return GetPivot() - GetTrackForward() * distance + new Vector3(0.0f, height, 0.0f);
	}

	public Quaternion GetTargetRotation()
	{
		return Quaternion.LookRotation(GetPivot() + GetTrackForward() * distance - GetTargetPosition());
	}

	public void ResetCameraInstantly()
	{
		transform.position = GetTargetPosition();
		transform.rotation = GetTargetRotation();
	}

	public void OnDeath(bool watchPlayer)
	{
		dead = true;
		this.watchPlayer = watchPlayer;
	}

	public void OnDrowning()
	{
		dead = true;
		watchPlayer = false;
	}
}
