/*
 * Keeps a water plane under a target, shifted toward where the target faces and snapped to the
 * plane's segment grid. It scrolls the material's texture and wave offsets to match, so the
 * surface appears fixed in the world. Start derives the segment size and the texture scale from
 * the plane's scale.
 */
using UnityEngine;

[ExecuteInEditMode]
public class ToonWaterFollow : MonoBehaviour {

	public Transform target;

	public Vector2 planeSegmentCount = new Vector2(22.0f, 22.0f);

	private Vector2 planeSegmentWidth;
	private Vector2 texturePositionScale;

	private Transform thisTransform;

	private void Awake() {
		thisTransform = transform;
	}
	
	public void Start () {
		Material sharedMaterial = renderer.sharedMaterial;
		if (sharedMaterial) {
			texturePositionScale = new Vector2(sharedMaterial.mainTextureScale.x / transform.localScale.x,
											   sharedMaterial.mainTextureScale.y / transform.localScale.z);
		}

		// Example: a scale of 44 with 22 segments gives a 2-unit snapping step.
		planeSegmentWidth = new Vector2(transform.localScale.x / planeSegmentCount.x,
										transform.localScale.z / planeSegmentCount.y);
	}
	
	private void LateUpdate () {
		Material mat = renderer.sharedMaterial;
		if (!mat) {
			return;
		}

		Vector3 size = transform.localScale;

		Vector3 forward = target.forward;
		forward.y = 0;
		forward = forward.normalized;
		// Example: a width of 100 and a forward x of 0.95 place the plane at the target's x minus
		// 2.5, before snapping.
		forward.x = Utils.MathUtils.Min2(Utils.MathUtils.Max2(forward.x, -0.95f), 0.95f);
		forward.z = Utils.MathUtils.Min2(Utils.MathUtils.Max2(forward.z, -0.95f), 0.95f);

		transform.position = new Vector3(Utils.MathUtils.SnapToValue(target.position.x - size.x / 2.0f + size.x / 2.0f * forward.x,
																	 planeSegmentWidth.x),
										transform.position.y,
										Utils.MathUtils.SnapToValue(target.position.z - size.z / 2.0f + size.z / 2.0f * forward.z,
																	 planeSegmentWidth.y)
										);


		Vector3 pos = thisTransform.position;
		mat.mainTextureOffset = new Vector2(pos.x * texturePositionScale.x, pos.z * texturePositionScale.y);
		mat.SetVector("WaveOffset", new Vector4(pos.x, 0.0f, pos.z, 0.0f));
	}
}
