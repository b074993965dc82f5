// Stand-in for Unity's CharacterController: Move translates, stands on what it lands on, stops at sides, reports hits and triggers.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class CharacterController : Collider
	{
		const float skin = 0.01f;
		public float height = 2f;
		public float radius = 0.5f;
		public Vector3 center;
		public float stepOffset = 0.3f;
		[NonSerialized] Vector3 _velocity;
		[NonSerialized] HashSet<Collider> triggers = new HashSet<Collider>();

		public Vector3 velocity
		{
			get { return _velocity; }
		}

		internal override Box box
		{
			get
			{
				Vector3 s = transform.lossyScale;
				float r = radius * MaxAbs(s.x, s.z);
				return new Box { center = transform.TransformPoint(center), rotation = Quaternion.identity, half = new Vector3(r, Math.Max(height * Math.Abs(s.y) * 0.5f, r), r) };
			}
		}

		bool Touches(Collider other, bool trigger)
		{
			if (!other.enabled || other.isTrigger != trigger)
			{
				return false;
			}
			for (Transform t = other.transform; t != null; t = t.parent)
			{
				if (t == transform)
				{
					return false;
				}
			}
			Rigidbody body = other.attachedRigidbody;
			return trigger || body == null || body.isKinematic;
		}

		public CollisionFlags Move(Vector3 motion)
		{
			if (!enabled)
			{
				return CollisionFlags.None;
			}
			Vector3 e = box.half, start = box.center, p = start + motion, down = new Vector3(0f, skin, 0f);
			CollisionFlags flags = CollisionFlags.None;
			List<Collider> blocking = new List<Collider>();
			foreach (Collider other in FindObjectsOfType<Collider>())
			{
				Box b = other.box;
				if (!Touches(other, false) || !b.Overlaps(p - down, e + down))
				{
					continue;
				}
				int k = b.UpAxis();
				Vector3 feet = b.Local(p - new Vector3(0f, e.y, 0f));
				bool above = Math.Abs(feet[(k + 1) % 3]) <= b.half[(k + 1) % 3] + e.x && Math.Abs(feet[(k + 2) % 3]) <= b.half[(k + 2) % 3] + e.x;
				if (above && start.y - e.y + stepOffset >= b.FaceHeight(start, true))
				{
					p.y = Math.Max(p.y, b.FaceHeight(p, true) + e.y);
					flags |= CollisionFlags.Below;
				}
				else
				{
					blocking.Add(other);
				}
			}
			List<ControllerColliderHit> hits = new List<ControllerColliderHit>();
			foreach (Collider other in blocking)
			{
				Box b = other.box;
				if (!b.Overlaps(p, e))
				{
					continue;
				}
				if (motion.y > 0f && start.y + e.y <= b.FaceHeight(start, false) + skin)
				{
					p.y = Math.Min(p.y, b.FaceHeight(p, false) - e.y);
					flags |= CollisionFlags.Above;
				}
				else
				{
					p.x = start.x;
					p.z = start.z;
					flags |= CollisionFlags.Sides;
				}
				Vector3 point = other.ClosestPointOnBounds(p);
				hits.Add(new ControllerColliderHit { collider = other, point = point, moveDirection = motion.normalized });
			}
			transform.position += p - start;
			_velocity = Time.deltaTime > 0f ? (p - start) / Time.deltaTime : Vector3.zero;
			foreach (ControllerColliderHit hit in hits)
			{
				SendMessage("OnControllerColliderHit", hit, SendMessageOptions.DontRequireReceiver);
			}
			HashSet<Collider> inside = new HashSet<Collider>();
			p = box.center;
			foreach (Collider other in FindObjectsOfType<Collider>())
			{
				if (Touches(other, true) && other.box.Overlaps(p, e))
				{
					inside.Add(other);
				}
			}
			foreach (Collider other in inside)
			{
				if (!triggers.Contains(other))
				{
					other.SendMessage("OnTriggerEnter", this, SendMessageOptions.DontRequireReceiver);
					SendMessage("OnTriggerEnter", other, SendMessageOptions.DontRequireReceiver);
				}
			}
			triggers = inside;
			return flags;
		}
	}
}
