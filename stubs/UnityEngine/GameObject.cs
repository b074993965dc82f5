// Stand-in for Unity's GameObject: components, tag, layer, per-object activation (Unity 3 style), messages.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public sealed partial class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool isActive = true;
		internal bool live;
		string _tag = "Untagged";

		public GameObject(string name) : this(name, true)
		{
		}

		internal GameObject(string name, bool live)
		{
			this.name = name;
			Attach(new Transform());
			if (live)
			{
				this.live = true;
				Player.live.Add(this);
			}
		}

		public GameObject gameObject { get { return this; } }
		public Transform transform { get { return (Transform)components[0]; } }

		public string tag
		{
			get { return _tag; }
			set { _tag = value; }
		}

		public int layer { get; set; }

		public bool active
		{
			get { return isActive; }
			set
			{
				if (value != isActive)
				{
					isActive = value;
					if (live)
					{
						if (value)
						{
							Player.Activate(this);
						}
						else
						{
							Player.Deactivate(this);
						}
					}
				}
			}
		}

		public void SetActiveRecursively(bool state)
		{
			foreach (Transform child in transform)
			{
				child.gameObject.SetActiveRecursively(state);
			}
			active = state;
		}

		internal void Attach(Component c)
		{
			c._gameObject = this;
			components.Add(c);
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			Attach(c);
			if (live && isActive)
			{
				Player.Awaken(c);
			}
			return c;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
			{
				if (c is T t)
				{
					return t;
				}
			}
			return default(T);
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
			{
				if (type.IsInstanceOfType(c))
				{
					return c;
				}
			}
			return null;
		}

		public T[] GetComponents<T>()
		{
			List<T> found = new List<T>();
			foreach (Component c in components)
			{
				if (c is T t)
				{
					found.Add(t);
				}
			}
			return found.ToArray();
		}

		public T GetComponentInChildren<T>()
		{
			T[] all = GetComponentsInChildren<T>();
			return all.Length > 0 ? all[0] : default(T);
		}

		public T[] GetComponentsInChildren<T>()
		{
			return GetComponentsInChildren<T>(false);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			List<T> found = new List<T>();
			Collect(this, includeInactive, c =>
			{
				if (c is T t)
				{
					found.Add(t);
				}
			});
			return found.ToArray();
		}

		static void Collect(GameObject go, bool includeInactive, Action<Component> add)
		{
			if (includeInactive || go.isActive)
			{
				go.components.ForEach(add);
			}
			foreach (Transform child in go.transform.children)
			{
				Collect(child.gameObject, includeInactive, add);
			}
		}

		public void SendMessage(string methodName)
		{
			SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
		}

		public void SendMessage(string methodName, object value)
		{
			SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
		}

		public void SendMessage(string methodName, SendMessageOptions options)
		{
			SendMessage(methodName, null, options);
		}

		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			if (!Deliver(methodName, value) && options == SendMessageOptions.RequireReceiver)
			{
				Debug.LogError("SendMessage " + methodName + " has no receiver on " + name + "!");
			}
		}

		public void SendMessageUpwards(string methodName, object value, SendMessageOptions options)
		{
			bool received = false;
			for (Transform t = transform; t != null; t = t.parent)
			{
				received |= t.gameObject.Deliver(methodName, value);
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
			{
				Debug.LogError("SendMessageUpwards " + methodName + " has no receiver on " + name + "!");
			}
		}

		internal List<GameObject> Descendants()
		{
			List<GameObject> all = new List<GameObject> { this };
			for (int i = 0; i < all.Count; i++)
			{
				foreach (Transform child in all[i].transform.children)
				{
					all.Add(child.gameObject);
				}
			}
			return all;
		}

		bool Deliver(string methodName, object value)
		{
			if (destroyed || !isActive)
			{
				return false;
			}
			bool received = false;
			foreach (Component c in components.ToArray())
			{
				MethodInfo m = Player.FindMessage(c.GetType(), methodName, value);
				if (m != null && !c.destroyed)
				{
					received = true;
					ParameterInfo[] ps = m.GetParameters();
					Player.Invoke(c, m, ps.Length == 0 ? null : new object[] { value ?? (ps[0].ParameterType.IsValueType ? Activator.CreateInstance(ps[0].ParameterType) : null) });
				}
			}
			return received;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Player.live.FindAll(go => go.isActive && !go.destroyed && go._tag == tag).ToArray();
		}
	}
}
