using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public sealed class Game : IDisposable
{
	public readonly string data;
	readonly StringWriter log = new StringWriter();
	readonly TextWriter console = Console.Out;

	public Game(RuntimePlatform platform = RuntimePlatform.Android, string friends = null)
	{
		data = Path.Combine(Path.GetTempPath(), "superpenguins-" + Guid.NewGuid().ToString("N"));
		if (friends != null)
		{
			File.WriteAllText(Path.Combine(Directory.CreateDirectory(data).FullName, "gamecenter-friends.txt"), friends);
		}
		Start(platform);
	}

	public void Start(RuntimePlatform platform = RuntimePlatform.Android, int seed = 0)
	{
		Console.SetOut(log);
		ForgetGameStatics();
		Host.Start(data, platform, seed);
		Player.Frames(5);
	}

	static List<(FieldInfo field, object value, object[] items)> initialStatics;

	static void ForgetGameStatics()
	{
		if (initialStatics == null)
		{
			initialStatics = new List<(FieldInfo, object, object[])>();
			foreach (Type type in typeof(MainController).Assembly.GetTypes().Concat(typeof(UICamera).Assembly.GetTypes()).Where(type => !type.ContainsGenericParameters))
			{
				foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Where(field => !field.IsLiteral))
				{
					object value = field.GetValue(null);
					object[] items = value is IDictionary dictionary ? Entries(dictionary) : value is IList list && !(value is Array) ? list.Cast<object>().ToArray() : null;
					initialStatics.Add((field, value, items));
				}
			}
			return;
		}
		foreach ((FieldInfo field, object value, object[] items) in initialStatics)
		{
			if (!field.IsInitOnly)
			{
				field.SetValue(null, value);
			}
			if (value is IDictionary dictionary)
			{
				dictionary.Clear();
				Array.ForEach(items, item => dictionary.Add(((DictionaryEntry)item).Key, ((DictionaryEntry)item).Value));
			}
			else if (items != null)
			{
				((IList)value).Clear();
				Array.ForEach(items, item => ((IList)value).Add(item));
			}
		}
	}

	static object[] Entries(IDictionary dictionary)
	{
		List<object> entries = new List<object>();
		for (IDictionaryEnumerator e = dictionary.GetEnumerator(); e.MoveNext();)
		{
			entries.Add(e.Entry);
		}
		return entries.ToArray();
	}

	public string Do(params string[] commands)
	{
		string output = "";
		foreach (string command in commands)
		{
			output += Host.Execute(command);
		}
		return output;
	}

	public string Log
	{
		get { return log.ToString(); }
	}

	public string Screen
	{
		get { return Do("screen"); }
	}

	public string[] Lines(string start, string screen = null)
	{
		return (screen ?? Screen).Split('\n').Select(l => l.TrimEnd('\r')).Where(l => l.StartsWith(start)).ToArray();
	}

	public string Label(string name)
	{
		string line = Lines("label ").FirstOrDefault(l => l.Contains("/" + name + ": "));
		return line == null ? null : line.Substring(line.IndexOf(": ") + 2);
	}

	public string Menus
	{
		get { return Lines("menus: ")[0]; }
	}

	public string Clickable(string screen = null)
	{
		return Lines("clickable:", screen).First();
	}

	public string Music
	{
		get { return Lines("playing:")[0].Substring(8).Trim(); }
	}

	public LocalPlayer player
	{
		get { return MainController.instance.localPlayer; }
	}

	public MonsterController Penguin
	{
		get { return MainGame.instance.playerController; }
	}

	public void Until(Func<bool> done, float seconds = 40)
	{
		for (int i = 0; i < seconds * 30 && !done(); i++)
		{
			Do("frames 1");
		}
		Assert.True(done());
	}

	public void Play(int coins = 100, bool tutorial = false, params string[] buttons)
	{
		Do("frames 5", "click 0", "frames 3");
		if (!tutorial)
		{
			Prefs.SetValue("tutorial", false);
		}
		player.coins = coins;
		Do("click StartGameButton", "seconds 4", "frames 1");
		foreach (string button in buttons)
		{
			Do("click " + button, "frames 2");
		}
		Do("click PlayButton", "frames 2");
		Assert.Equal("MainGameScene(Clone)", rootScene);
	}

	public string rootScene
	{
		get { return MainController.instance.rootScene.name; }
	}

	public void Restart(int seed = 0)
	{
		Do("quit");
		Start(Application.platform, seed);
	}

	public void Dispose()
	{
		Console.SetOut(console);
		int at = Log.IndexOf("Exception: ");
		Assert.True(at < 0, at < 0 ? "" : Log.Substring(at, Math.Min(1500, Log.Length - at)));
		Directory.Delete(data, true);
	}
}
