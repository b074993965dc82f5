using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;

public static class Host
{
	public static void Start(string dataPath, RuntimePlatform platform = RuntimePlatform.Android, int seed = 0)
	{
		Player.Start(dataPath, platform, seed);
	}

	public static GameObject Find(string nameOrPath, bool touchable = false)
	{
		string[] parts = nameOrPath.Split('/');
		return Player.objects.FirstOrDefault(go => go.active && (!touchable || go.collider != null && go.collider.enabled) && PathEndsWith(go.transform, parts));
	}

	static bool PathEndsWith(Transform t, string[] parts)
	{
		for (int i = parts.Length - 1; i >= 0; i--, t = t.parent)
		{
			if (t == null || t.name != parts[i])
			{
				return false;
			}
		}
		return true;
	}

	static float Number(string text)
	{
		return float.Parse(text, CultureInfo.InvariantCulture);
	}

	public static string Execute(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
		{
			return "";
		}
		switch (words[0])
		{
			case "frames":
				Player.Frames((int)Number(words[1]));
				return "";
			case "seconds":
				Player.Seconds(Number(words[1]));
				return "";
			case "click":
			case "drag":
				Player.StartPending();
				GameObject target = Find(words[1], true);
				if (target == null)
				{
					return "no touchable object " + words[1];
				}
				if (words[0] == "click")
				{
					UICamera.Click(target);
				}
				else
				{
					UICamera.Drag(target, new Vector2(Number(words[2]), 0f));
				}
				Player.Step();
				return "";
			case "axis":
				Input.SetAxis(words[1], Number(words[2]));
				return "";
			case "tap":
				Input.Tap(words.Length > 2 ? new Vector2(Number(words[1]), Number(words[2])) : new Vector2(UnityEngine.Screen.width / 2f, UnityEngine.Screen.height / 2f));
				Player.Frames(2);
				return "";
			case "tilt":
				Input.acceleration = new Vector3(Number(words[1]), 0f, 0f);
				return "";
			case "key":
				KeyCode key = Enum.Parse<KeyCode>(words[1]);
				Input.SetKey(key, true);
				Player.Step();
				Input.SetKey(key, false);
				return "";
			case "pause":
			case "resume":
				Player.Pause(words[0] == "pause");
				return "";
			case "screen":
				return Screen();
			case "quit":
				Player.Quit();
				return "";
		}
		return "unknown command " + words[0];
	}

	public static string Screen()
	{
		StringBuilder text = new StringBuilder();
		GameObject root = MainController.instance != null ? MainController.instance.rootScene : null;
		text.AppendLine("root scene: " + (root != null ? root.name : "none"));
		List<GameObject> shown = Player.objects.Where(go => go.active).ToList();
		text.AppendLine("menus: " + string.Join(", ", shown.Where(go => go.GetComponent<MenuBase>() != null).Select(go => go.name)));
		foreach (GameObject go in shown)
		{
			UILabel label = go.GetComponent<UILabel>();
			if (label != null && label.enabled && !string.IsNullOrEmpty(label.text))
			{
				text.AppendLine("label " + Path(go.transform) + ": " + label.text);
			}
		}
		text.AppendLine("clickable: " + string.Join(", ", shown.Where(Clickable).Select(go => go.name)));
		text.AppendLine("playing: " + string.Join(", ", shown.SelectMany(go => go.GetComponents<AudioSource>()).Where(a => a.enabled && a.clip != null && a.isPlaying).Select(a => a.clip.name)));
		return text.ToString();
	}

	static bool Clickable(GameObject go)
	{
		return go.collider != null && go.collider.enabled && go.GetComponents<MonoBehaviour>().Any(c => c.GetType().GetMethod("OnClick", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) != null);
	}

	static string Path(Transform t)
	{
		return t.parent == null ? t.name : Path(t.parent) + "/" + t.name;
	}
}
