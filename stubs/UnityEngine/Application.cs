// Stand-in for Unity's Application: platform and data folder are settings of the Player.
using System.IO;

namespace UnityEngine
{
	public enum RuntimePlatform
	{
		OSXEditor = 0,
		OSXPlayer = 1,
		WindowsPlayer = 2,
		OSXWebPlayer = 3,
		WindowsWebPlayer = 5,
		WindowsEditor = 7,
		IPhonePlayer = 8,
		Android = 11,
		LinuxPlayer = 13
	}

	public static class Application
	{
		public static RuntimePlatform platform { get; set; } = RuntimePlatform.Android;
		public static string persistentDataPath { get; set; } = Path.GetTempPath();

		public static void OpenURL(string url)
		{
			Debug.Log("Application.OpenURL " + url);
		}

		public static void Quit()
		{
			Player.Quit();
			Debug.Log("Application.Quit");
		}

		public static void CaptureScreenshot(string filename)
		{
			string path = Path.Combine(persistentDataPath, filename);
			File.WriteAllBytes(path, new Texture2D(Screen.width, Screen.height).EncodeToPNG());
			Debug.Log("Application.CaptureScreenshot " + path);
		}
	}
}
