// Stand-in for NGUI's NGUITools: recursive activation, camera and parent look-ups, and UI sounds.
using UnityEngine;

public static class NGUITools
{
	public static float soundVolume = 1f;

	public static void SetActive(GameObject go, bool state)
	{
		go.SetActiveRecursively(state);
	}

	public static Camera FindCameraForLayer(int layer)
	{
		foreach (Camera camera in Object.FindObjectsOfType<Camera>())
		{
			if (camera.enabled && (camera.cullingMask & (1 << layer)) != 0)
			{
				return camera;
			}
		}
		return null;
	}

	public static T FindInParents<T>(GameObject go) where T : Component
	{
		for (Transform t = go.transform; t != null; t = t.parent)
		{
			T component = t.GetComponent<T>();
			if (component != null)
			{
				return component;
			}
		}
		return null;
	}

	public static void PlaySound(AudioClip clip)
	{
		if (clip == null || soundVolume < 0.01f)
		{
			return;
		}
		AudioListener listener = Object.FindObjectOfType<AudioListener>();
		if (listener == null)
		{
			Debug.Log("NGUITools.PlaySound " + clip.name);
			return;
		}
		AudioSource source = listener.GetComponent<AudioSource>();
		if (source == null)
		{
			source = listener.gameObject.AddComponent<AudioSource>();
		}
		source.PlayOneShot(clip, soundVolume);
	}
}
