// Stand-in for Unity's renderers, meshes, materials, shaders, text meshes, particle systems and gizmos: data only, nothing is drawn.
using System;

namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled = true;
		public Material[] sharedMaterials = new Material[0];
		[NonSerialized] Material instance;

		public Material sharedMaterial
		{
			get { return sharedMaterials.Length > 0 ? sharedMaterials[0] : null; }
			set
			{
				if (sharedMaterials.Length == 0)
				{
					sharedMaterials = new Material[1];
				}
				sharedMaterials[0] = value;
			}
		}

		public Material material
		{
			get
			{
				if (instance == null || !ReferenceEquals(instance, sharedMaterial))
				{
					instance = sharedMaterial != null ? new Material(sharedMaterial) : new Material();
					sharedMaterial = instance;
				}
				return instance;
			}
			set { sharedMaterial = value; }
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public class SkinnedMeshRenderer : Renderer
	{
		public Mesh sharedMesh;
	}

	public class MeshFilter : Component
	{
		public Mesh sharedMesh;
	}

	public class Mesh : Object
	{
	}

	public class Shader : Object
	{
	}

	public class Material : Object
	{
		public Texture mainTexture;
		public Vector2 mainTextureScale = new Vector2(1f, 1f);
		public Vector2 mainTextureOffset;

		public Material()
		{
		}

		public Material(Material source)
		{
			name = source.name;
			mainTexture = source.mainTexture;
		}

		public float GetFloat(string property)
		{
			return 0f;
		}

		public Vector4 GetVector(string property)
		{
			return new Vector4(0f, 0f, 0f, 0f);
		}

		public void SetVector(string property, Vector4 vector)
		{
		}

		public void SetMatrix(string property, Matrix4x4 matrix)
		{
		}
	}

	public class TextMesh : Component
	{
		public string text;
	}

	public class ParticleSystem : Component
	{
		public void Play()
		{
		}
	}

	public static class Gizmos
	{
		public static Color color;

		public static void DrawSphere(Vector3 center, float radius)
		{
		}

		public static void DrawRay(Ray ray)
		{
		}

		public static void DrawLine(Vector3 from, Vector3 to)
		{
		}
	}
}
