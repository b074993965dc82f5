using UnityEngine;

public class DestroyTimer : MonoBehaviour {
	public float time = 3.0f;

	private float startTime;

	public void OnEnable() {
		startTime = Time.time;
	}

	public void Update() {
		if (Time.time - startTime >= time) {
			Utils.GameObjectUtils.GameObjectPoolAwareDestroy(gameObject);
		}
	}
}
