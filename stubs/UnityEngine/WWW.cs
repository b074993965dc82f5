// Stand-in for Unity's WWW: reads a file:// URL at once.
using System;
using System.IO;

namespace UnityEngine
{
	public class WWW : IDisposable
	{
		public readonly byte[] bytes = new byte[0];

		public WWW(string url)
		{
			if (url.StartsWith("file://") && File.Exists(url.Substring(7)))
			{
				bytes = File.ReadAllBytes(url.Substring(7));
			}
		}

		public Texture2D texture
		{
			get
			{
				Texture2D texture = new Texture2D(8, 8);
				texture.LoadImage(bytes);
				return texture;
			}
		}

		public void Dispose()
		{
		}
	}
}
