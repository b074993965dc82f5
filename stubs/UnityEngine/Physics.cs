// Stand-in for Unity's plain physics data: colliders as oriented boxes in the world, bounds, rigidbodies without simulation, collisions.
using System;

namespace UnityEngine
{
	public enum CollisionFlags
	{
		None = 0,
		Sides = 1,
		Above = 2,
		Below = 4
	}

	public struct Bounds
	{
		public Vector3 center;
		public Vector3 extents;

		public Bounds(Vector3 center, Vector3 size)
		{
			this.center = center;
			extents = size * 0.5f;
		}

		public Vector3 min
		{
			get { return center - extents; }
		}

		public Vector3 max
		{
			get { return center + extents; }
		}

		public bool Contains(Vector3 point)
		{
			Vector3 d = point - center;
			return Math.Abs(d.x) <= extents.x && Math.Abs(d.y) <= extents.y && Math.Abs(d.z) <= extents.z;
		}
	}

	internal struct Box
	{
		public Vector3 center;
		public Quaternion rotation;
		public Vector3 half;

		public Vector3 Axis(int i)
		{
			return rotation * new Vector3(i == 0 ? 1f : 0f, i == 1 ? 1f : 0f, i == 2 ? 1f : 0f);
		}

		public Vector3 Local(Vector3 point)
		{
			return Quaternion.Inverse(rotation) * (point - center);
		}

		public Vector3 WorldExtents()
		{
			Vector3 e = Vector3.zero;
			for (int i = 0; i < 3; i++)
			{
				Vector3 a = Axis(i);
				e += new Vector3(Math.Abs(a.x), Math.Abs(a.y), Math.Abs(a.z)) * half[i];
			}
			return e;
		}

		public bool Overlaps(Vector3 point, Vector3 extents)
		{
			const float skin = 0.001f;
			Vector3 world = WorldExtents();
			Vector3 local = Local(point);
			for (int i = 0; i < 3; i++)
			{
				Vector3 a = Axis(i);
				float reach = half[i] + extents.x * Math.Abs(a.x) + extents.y * Math.Abs(a.y) + extents.z * Math.Abs(a.z);
				if (Math.Abs(local[i]) >= reach - skin || Math.Abs(point[i] - center[i]) >= world[i] + extents[i] - skin)
				{
					return false;
				}
			}
			return true;
		}

		public int UpAxis()
		{
			int k = 0;
			for (int i = 1; i < 3; i++)
			{
				if (Math.Abs(Axis(i).y) > Math.Abs(Axis(k).y))
				{
					k = i;
				}
			}
			return k;
		}

		public float FaceHeight(Vector3 at, bool top)
		{
			int k = UpAxis();
			Vector3 n = Axis(k) * (Math.Sign(Axis(k).y) * (top ? 1f : -1f));
			Vector3 p = center + n * half[k];
			return p.y - (n.x * (at.x - p.x) + n.z * (at.z - p.z)) / n.y;
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;

		internal virtual Box box
		{
			get { return new Box { center = transform.position, rotation = Quaternion.identity }; }
		}

		public Bounds bounds
		{
			get
			{
				Box b = box;
				return new Bounds(b.center, b.WorldExtents() * 2f);
			}
		}

		public Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
				{
					Rigidbody body = t.GetComponent<Rigidbody>();
					if (body != null)
					{
						return body;
					}
				}
				return null;
			}
		}

		public Vector3 ClosestPointOnBounds(Vector3 position)
		{
			Bounds b = bounds;
			return Vector3.Min(Vector3.Max(position, b.min), b.max);
		}

		internal static float MaxAbs(float a, float b)
		{
			return Math.Max(Math.Abs(a), Math.Abs(b));
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		internal override Box box
		{
			get
			{
				Vector3 s = Vector3.Scale(size, transform.lossyScale) * 0.5f;
				return new Box { center = transform.TransformPoint(center), rotation = transform.rotation, half = new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)) };
			}
		}
	}

	public class SphereCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;

		internal override Box box
		{
			get
			{
				Vector3 s = transform.lossyScale;
				float r = radius * MaxAbs(MaxAbs(s.x, s.y), s.z);
				return new Box { center = transform.TransformPoint(center), rotation = Quaternion.identity, half = new Vector3(r, r, r) };
			}
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1f;
		public bool isKinematic;
		public bool useGravity = true;

		public void AddForce(Vector3 force)
		{
			if (!isKinematic)
			{
				velocity += force * (Time.fixedDeltaTime / mass);
			}
		}

		public void AddForceAtPosition(Vector3 force, Vector3 position)
		{
			AddForce(force);
		}
	}

	public struct ContactPoint
	{
		public Vector3 point;
	}

	public class Collision
	{
		public Collider collider;
		public Vector3 relativeVelocity;
		public ContactPoint[] contacts = new ContactPoint[0];
	}

	public class ControllerColliderHit
	{
		public Collider collider;
		public Vector3 point;
		public Vector3 moveDirection;

		public GameObject gameObject
		{
			get { return collider.gameObject; }
		}
	}
}
