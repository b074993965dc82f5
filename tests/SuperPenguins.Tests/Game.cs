using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public sealed class Game : IDisposable
{
	public readonly string data;
	readonly StringWriter log = new StringWriter();
	readonly TextWriter console = Console.Out;

	public Game(RuntimePlatform platform = RuntimePlatform.Android, string data = null)
	{
		this.data = data ?? Path.Combine(Path.GetTempPath(), "superpenguins-" + Guid.NewGuid().ToString("N"));
		Start(platform);
	}

	public void Start(RuntimePlatform platform = RuntimePlatform.Android)
	{
		Console.SetOut(log);
		Host.Start(data, platform);
		Player.Frames(2);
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

	public string rootScene
	{
		get { return MainController.instance.rootScene.name; }
	}

	public void Restart()
	{
		Do("quit");
		Start(Application.platform);
	}

	public void Dispose()
	{
		Console.SetOut(console);
		Assert.DoesNotContain("Exception: ", Log);
		Directory.Delete(data, true);
	}
}
