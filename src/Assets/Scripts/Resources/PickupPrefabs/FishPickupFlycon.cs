/*
 * Flying icon that starts at the screen spot of a world position, as seen by the main camera. It
 * tweens toward a target while shrinking to 0.15, then removes itself. Set startPosition and
 * targetTransform before calling Restart. Disabling it stops the tweens and restores its scale and
 * flight time.
 */
using UnityEngine;

public class FishPickupFlycon : MonoBehaviour {
	public Transform targetTransform;
	public Vector3 startPosition;
	public Vector3 positionOffset;
	public float flyDuration = 0.5f;
	public float delay = 0;
	
	private float defaultFlyDuration;
	private Vector3 defaultScale;
	
	public void Awake() {
		defaultFlyDuration = flyDuration;
		defaultScale = transform.localScale;
	}
	
	public void Restart() {
		Camera camera = NGUITools.FindCameraForLayer(transform.gameObject.layer);
		transform.position = WorldToPointOnCamera(startPosition, camera) + positionOffset;
		iTween.MoveTo(gameObject, iTween.Hash("position", targetTransform.position, "time", flyDuration, "delay", delay, "oncomplete", "OnComplete", "ignoretimescale", true, "easetype", iTween.EaseType.easeOutQuad));
		iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(0.15f, 0.15f, 0.15f), "time", flyDuration, "delay", delay, "ignoretimescale", true, "easetype", iTween.EaseType.easeOutQuad));
	}
	
	public void OnDisable() {
		iTween.Stop(gameObject);
		
		transform.localScale = defaultScale;
		flyDuration = defaultFlyDuration;
	}
	
	public void OnComplete() {
		Utils.GameObjectUtils.GameObjectPoolAwareDestroy(gameObject);
	}
	
	private Vector3 WorldToPointOnCamera(Vector3 position, Camera camera) {
		// The main camera's viewport point is reprojected onto the icon layer's camera at depth
		// zero, so the icon covers the same screen spot.
		Vector3 viewportPosition = Camera.main.WorldToViewportPoint(position);
		viewportPosition.z = 0;					// getting rid of depth
		
		position = camera.ViewportToWorldPoint(viewportPosition);
		
		return position;
	}
}
