using System;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		string data = null;
		RuntimePlatform platform = RuntimePlatform.Android;
		int seed = 0;
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			switch (args[i])
			{
				case "--data": data = args[i + 1]; break;
				case "--platform": platform = Enum.Parse<RuntimePlatform>(args[i + 1]); break;
				case "--seed": seed = int.Parse(args[i + 1]); break;
			}
		}
		if (data == null)
		{
			Console.Error.WriteLine("usage: player --data DIR [--platform IPhonePlayer] [--seed N]");
			Environment.Exit(2);
		}
		Host.Start(data, platform, seed);
		string line;
		while (!Player.ended && (line = Console.ReadLine()) != null)
		{
			Console.WriteLine("> " + line);
			string output;
			try
			{
				output = Host.Execute(line.Trim());
			}
			catch (IndexOutOfRangeException)
			{
				output = "missing argument: " + line.Trim();
			}
			if (output.Length > 0)
			{
				Console.Write(output.EndsWith("\n") ? output : output + "\n");
			}
		}
	}
}
