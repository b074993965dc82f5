// Stand-in for Unity's Resources: case-insensitive loading of views (.prefab) and text assets from the Resources folder.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		byte[] _bytes;

		internal TextAsset(string name, byte[] bytes)
		{
			this.name = name;
			_bytes = bytes;
		}

		public string text { get { return System.Text.Encoding.UTF8.GetString(_bytes); } }

		public override string ToString()
		{
			return text;
		}
	}

	public static class Resources
	{
		static string _root = Path.Combine(AppContext.BaseDirectory, "Resources");
		static Dictionary<string, List<string>> index;
		static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		internal static void Reset()
		{
			index = null;
			loaded.Clear();
		}

		public static Object Load(string path)
		{
			return Load(path, typeof(Object));
		}

		public static T Load<T>(string path) where T : Object
		{
			return (T)Load(path, typeof(T));
		}

		public static Object Load(string path, Type type)
		{
			if (index == null)
			{
				index = new Dictionary<string, List<string>>();
				if (Directory.Exists(_root))
				{
					foreach (string file in Directory.GetFiles(_root, "*", SearchOption.AllDirectories))
					{
						string rel = Path.GetRelativePath(_root, file).Replace('\\', '/');
						string key = Path.ChangeExtension(rel, null).ToLowerInvariant();
						if (!index.ContainsKey(key))
						{
							index[key] = new List<string>();
						}
						index[key].Add(file);
					}
				}
			}
			List<string> files;
			if (index.TryGetValue(path.Replace('\\', '/').ToLowerInvariant(), out files))
			{
				foreach (string file in files)
				{
					Object asset = LoadFile(file);
					if (type.IsInstanceOfType(asset))
					{
						return asset;
					}
				}
			}
			return null;
		}

		static Object LoadFile(string file)
		{
			Object asset;
			if (!loaded.TryGetValue(file, out asset))
			{
				string name = Path.GetFileNameWithoutExtension(file);
				switch (Path.GetExtension(file).ToLowerInvariant())
				{
					case ".prefab":
						asset = View.Read(file, name);
						break;
					case ".xml":
					case ".txt":
						asset = new TextAsset(name, File.ReadAllBytes(file));
						break;
				}
				loaded[file] = asset;
			}
			return asset;
		}
	}
}
