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
			try
			{
				if (!url.StartsWith("file://"))
				{
					throw new NotSupportedException("only file:// URLs can be read");
				}
				bytes = File.ReadAllBytes(url.Substring(7));
			}
			catch (Exception)
			{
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
