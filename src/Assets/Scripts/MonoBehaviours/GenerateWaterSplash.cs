/*
 * Spawns a splash each time the object's Y crosses the water level in either direction, and
 * deactivates the object once it sinks deep enough. Start caches the water height and the starting
 * Y. LateUpdate compares the previous frame's Y with the current one.
 */
using UnityEngine;

public class GenerateWaterSplash : MonoBehaviour {
	public GameObject waterSplashEffectPrefab;
	public Vector3 positionOffset;

	/// <summary>
	/// Depth below the water at which the object is deactivated; a negative value turns this off.
	/// </summary>
	public float disableBelowWater = 10.0f;

	private float prevY;
	private float waterY;

	private Transform thisTransform;

	private void Awake() {
		thisTransform = transform;
	}

	private void Start() {
		prevY = transform.position.y;
		waterY = MainGame.instance.GetWaterY();
	}

	private void LateUpdate() {
		Vector3 offsetPos = thisTransform.TransformPoint(positionOffset);
		float posY = thisTransform.position.y;

		if ((prevY > waterY && posY <= waterY) || // went below water
			(prevY <= waterY && posY > waterY)) { // went above water
			GameObject splashEffect;
			if (waterSplashEffectPrefab != null) {
				splashEffect = MainGame.instance.InstantiateEffectGameObject(waterSplashEffectPrefab);
			} else {
				splashEffect = MainGame.instance.InstantiateEffectGameObject("ParticlePrefabs/watersplash_particles");
			}
			Vector3 pos = offsetPos;
			// The splash sits at the offset point, lifted just above the water surface.
			pos.y = waterY + 0.1f;
			splashEffect.transform.position = pos;
		}

		prevY = posY;

		// Example: with the water at 0 and a depth of 10, the object is deactivated at Y -10 or
		// below.
		if (disableBelowWater >= 0.0f && posY <= (waterY - disableBelowWater)) {
			gameObject.SetActiveRecursively(false);
		}
	}

	public void OnDrawGizmos() {
		Gizmos.color = Color.magenta;
		Gizmos.DrawSphere(transform.TransformPoint(positionOffset), 0.5f);
	}
}
