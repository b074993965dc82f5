using System.IO;
using UnityEngine;

public class DataStorage
{
	private string path;

	public DataStorage()
	{
		path = Application.persistentDataPath;
		Directory.CreateDirectory(path);
	}

	public void WriteAllBytes(string name, byte[] bytes)
	{
		File.WriteAllBytes(Path.Combine(path, name), bytes);
	}

	public byte[] ReadAllBytes(string name)
	{
		string file = Path.Combine(path, name);
		return File.Exists(file) ? File.ReadAllBytes(file) : null;
	}
}
