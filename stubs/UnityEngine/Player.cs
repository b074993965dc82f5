// Stand-in for the Unity player: the frame loop, lifecycle messages and coroutines that the host drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public static class Player
	{
		public const float frameLength = 1f / 30f;
		internal static readonly List<GameObject> live = new List<GameObject>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>>();
		static int tick;
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

		public static IReadOnlyList<GameObject> objects { get { return live; } }
		public static bool ended { get; private set; }

		public static GameObject Start(string dataPath, RuntimePlatform platform = RuntimePlatform.Android, int seed = 0)
		{
			foreach (GameObject go in live)
			{
				go.destroyed = true;
				go.components.ForEach(c => c.destroyed = true);
			}
			live.Clear();
			ended = false;
			coroutines.Clear();
			doomed.Clear();
			Time.Reset();
			Input.Reset();
			Screen.Reset();
			Resources.Reset();
			Random.seed = seed;
			Application.platform = platform;
			Directory.CreateDirectory(dataPath);
			Application.persistentDataPath = dataPath;
			Social.Reset();
			return (GameObject)Object.Instantiate(Resources.Load<GameObject>("Main"));
		}

		public static void Step()
		{
			DestroyDue();
			Time.frameCount++;
			Time.deltaTime = frameLength * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.realtimeSinceStartup += frameLength;
			StartPending();
			Run("Update");
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (!co.done && co.frame < Time.frameCount && (co.wait is WaitForSeconds ? Time.time + 1e-4f >= co.resumeTime : !(co.wait is WaitForEndOfFrame || co.wait is Coroutine)))
				{
					Resume(co);
				}
			}
			Run("LateUpdate");
			int endOfFrame = ++tick;
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (!co.done && co.wait is WaitForEndOfFrame && co.tick < endOfFrame)
				{
					Resume(co);
				}
			}
			coroutines.RemoveAll(co => co.done);
			DestroyDue();
			Input.EndFrame();
		}

		public static void StartPending()
		{
			foreach (Component c in Behaviours())
			{
				if (c.awoken && !c.started && IsRunning(c))
				{
					c.started = true;
					object result = Call(c, "Start");
					if (result is IEnumerator routine && c is MonoBehaviour mb)
					{
						StartCoroutine(mb, routine);
					}
				}
			}
		}

		static void DestroyDue()
		{
			for (int i = 0; i < doomed.Count; i++)
			{
				if (doomed[i].Value <= Time.time + 1e-4f)
				{
					Object obj = doomed[i].Key;
					doomed.RemoveAt(i--);
					if (obj)
					{
						DestroyNow(obj);
					}
				}
			}
		}

		public static void Frames(int n)
		{
			for (int i = 0; i < n; i++)
			{
				Step();
			}
		}

		public static void Seconds(float seconds)
		{
			Frames((int)Math.Ceiling(seconds / frameLength - 1e-3));
		}

		public static void Pause(bool paused)
		{
			Broadcast("OnApplicationPause", paused);
		}

		public static void Quit()
		{
			Broadcast("OnApplicationQuit", null);
			ended = true;
		}

		static void Broadcast(string message, object value)
		{
			foreach (GameObject go in live.ToArray())
			{
				if (go.isActive && !go.destroyed)
				{
					foreach (Component c in go.components.ToArray())
					{
						MethodInfo m = FindMessage(c.GetType(), message, value);
						if (m != null)
						{
							Invoke(c, m, m.GetParameters().Length == 0 ? null : new object[] { value });
						}
					}
				}
			}
		}

		static List<Component> Behaviours()
		{
			List<Component> all = new List<Component>();
			foreach (GameObject go in live)
			{
				if (go.isActive)
				{
					all.AddRange(go.components);
				}
			}
			return all;
		}

		static bool IsRunning(Component c)
		{
			return !c.destroyed && c._gameObject.isActive && !c._gameObject.destroyed && (!(c is Behaviour b) || b._enabled);
		}

		static void Run(string message)
		{
			foreach (Component c in Behaviours())
			{
				if (c.started && IsRunning(c))
				{
					Call(c, message);
				}
			}
		}

		internal static void Activate(GameObject go)
		{
			foreach (Component c in go.components.ToArray())
			{
				if (!go.isActive || go.destroyed)
				{
					return;
				}
				Awaken(c);
			}
		}

		internal static void Awaken(Component c)
		{
			if (!c.awoken)
			{
				c.awoken = true;
				Call(c, "Awake");
			}
			if (!c.onEnabled && IsRunning(c))
			{
				c.onEnabled = true;
				Call(c, "OnEnable");
			}
		}

		internal static void Deactivate(GameObject go)
		{
			foreach (Component c in go.components.ToArray())
			{
				Disable(c);
			}
		}

		static void Disable(Component c)
		{
			if (c.onEnabled)
			{
				c.onEnabled = false;
				Call(c, "OnDisable");
			}
			if (c is MonoBehaviour mb)
			{
				StopCoroutines(mb);
			}
		}

		internal static void EnabledChanged(Behaviour b)
		{
			if (b._gameObject != null && b._gameObject.live && b._gameObject.isActive && b.awoken)
			{
				if (b._enabled)
				{
					Awaken(b);
				}
				else if (b.onEnabled)
				{
					b.onEnabled = false;
					Call(b, "OnDisable");
				}
			}
		}

		internal static void ScheduleDestroy(Object obj, float t)
		{
			doomed.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj is GameObject go)
			{
				List<GameObject> all = go.Descendants();
				foreach (GameObject g in all)
				{
					foreach (Component c in g.components.ToArray())
					{
						Destroyed(c);
					}
				}
				go.transform.SetParentRaw(null);
				foreach (GameObject g in all)
				{
					live.Remove(g);
					g.destroyed = true;
				}
			}
			else if (obj is Component c && !(obj is Transform))
			{
				c._gameObject.components.Remove(c);
				Destroyed(c);
			}
			else
			{
				obj.destroyed = true;
			}
		}

		static void Destroyed(Component c)
		{
			if (c._gameObject.live)
			{
				Disable(c);
				if (c.awoken)
				{
					Call(c, "OnDestroy");
				}
			}
			c.destroyed = true;
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			if (owner._gameObject.live && !owner._gameObject.isActive)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Coroutine co = new Coroutine { owner = owner, routine = routine };
			coroutines.Add(co);
			Resume(co);
			return co;
		}

		internal static void StopCoroutines(MonoBehaviour owner)
		{
			foreach (Coroutine co in coroutines)
			{
				if (co.owner == (object)owner)
				{
					co.done = true;
				}
			}
		}

		static void Resume(Coroutine co)
		{
			bool more;
			try
			{
				more = co.routine.MoveNext();
			}
			catch (Exception e)
			{
				Debug.LogException(e);
				more = false;
			}
			if (co.done)
			{
				return;
			}
			if (!more)
			{
				co.done = true;
				foreach (Coroutine waiter in co.waiters)
				{
					if (!waiter.done)
					{
						Resume(waiter);
					}
				}
				return;
			}
			co.wait = co.routine.Current;
			co.frame = Time.frameCount;
			co.tick = tick;
			if (co.wait is WaitForSeconds w)
			{
				co.resumeTime = Time.time + w.seconds;
			}
			else if (co.wait is Coroutine inner)
			{
				if (inner.done)
				{
					Resume(co);
				}
				else
				{
					inner.waiters.Add(co);
				}
			}
		}

		internal static MethodInfo FindMethod(Type type, string name, int parameters)
		{
			MethodInfo found;
			if (!methods.TryGetValue((type, name, parameters), out found))
			{
				for (Type t = type; t != null && found == null; t = t.BaseType)
				{
					foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						if (m.Name == name && m.GetParameters().Length == parameters && !m.IsGenericMethodDefinition)
						{
							found = m;
							break;
						}
					}
				}
				methods[(type, name, parameters)] = found;
			}
			return found;
		}

		internal static MethodInfo FindMessage(Type type, string name, object value)
		{
			MethodInfo zero = FindMethod(type, name, 0), one = FindMethod(type, name, 1);
			return value != null && one != null && one.GetParameters()[0].ParameterType.IsInstanceOfType(value) ? one : zero ?? one;
		}

		static object Call(Component c, string name)
		{
			MethodInfo m = FindMethod(c.GetType(), name, 0);
			return m == null ? null : Invoke(c, m, null);
		}

		internal static object Invoke(object target, MethodInfo m, object[] args)
		{
			try
			{
				return m.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException);
			}
			catch (ArgumentException e)
			{
				Debug.LogException(e);
			}
			return null;
		}
	}
}
