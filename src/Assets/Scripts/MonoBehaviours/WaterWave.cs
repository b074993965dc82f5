/*
 * Animates the shared water material each frame, in the editor as well. It scrolls the wave offset
 * by speed over time and builds two slightly pulsing wave texture matrices.
 */
using UnityEngine;

[ExecuteInEditMode]
public class WaterWave : MonoBehaviour {
	private void Update () {
		if (!renderer) {
			return;
		}

		// ANIMATED BUMP MAP:
		Material mat = renderer.sharedMaterial;
		if (!mat) {
			return;
		}

		Vector4 waveSpeed = mat.GetVector("WaveSpeed");
		float waveScale = mat.GetFloat("_WaveScale");

		float t = Time.time / 400.0f;
		Vector4 offset = waveSpeed * t;
		// Repeat wraps each component into the range 0 to 1, so 2.3 becomes 0.3, keeping the
		// offset small as time grows.
		Vector4 offsetClamped = new Vector4(Mathf.Repeat(offset.x, 1.0f), Mathf.Repeat(offset.y, 1.0f),
										Mathf.Repeat(offset.z, 1.0f), Mathf.Repeat(offset.w, 1.0f));

		mat.SetVector("_WaveOffset", offsetClamped);

		float newWaveScale = waveScale * (Mathf.Sin(Time.time) / 4000.0f + 1.0f);
		Vector3 scale = new Vector3(1.0f / newWaveScale, 1.0f / newWaveScale, 1.0f);
		Matrix4x4 matrix = Matrix4x4.TRS(new Vector3(offsetClamped.x, offsetClamped.y, 0.0f), Quaternion.identity, scale);
		mat.SetMatrix("_WaveMatrix", matrix);

		// The second layer uses half the scale and a smaller, slightly shifted pulse.
		newWaveScale = waveScale * (Mathf.Sin(Time.time + 0.1f) / 8000.0f + 1.0f);
		scale = new Vector3(1.0f / newWaveScale, 1.0f / newWaveScale, 1.0f);
		matrix = Matrix4x4.TRS(new Vector3(offsetClamped.z, offsetClamped.w, 0.0f), Quaternion.identity, scale * 0.5f);
		mat.SetMatrix("_WaveMatrix2", matrix);
	}
}
