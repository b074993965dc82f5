// Stand-in for Unity's Input: the state the host (player example, tests) sets through the static setters.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TouchPhase
	{
		Began,
		Ended,
		Canceled
	}

	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public TouchPhase phase { get; set; }
	}

	public enum KeyCode
	{
		None = 0,
		Backspace = 8,
		Tab = 9,
		Return = 13,
		Escape = 27,
		Space = 32,
		UpArrow = 273,
		DownArrow = 274,
		RightArrow = 275,
		LeftArrow = 276,
		Menu = 319
	}

	public static class Input
	{
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
		static Touch[] _touches = new Touch[0];

		public static Vector3 mousePosition { get; set; }
		public static Vector3 acceleration { get; set; }
		public static int touchCount { get { return _touches.Length; } }

		public static Touch GetTouch(int index)
		{
			return _touches[index];
		}

		public static float GetAxisRaw(string axisName)
		{
			float v;
			return axes.TryGetValue(axisName, out v) ? v : 0f;
		}

		public static void SetAxis(string axisName, float value)
		{
			axes[axisName] = value;
		}

		public static void Tap(Vector2 position)
		{
			_touches = new[] { new Touch { position = position } };
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return down.Contains(key);
		}

		public static void SetKey(KeyCode key, bool pressed)
		{
			if (!pressed)
			{
				held.Remove(key);
			}
			else if (held.Add(key))
			{
				down.Add(key);
			}
		}

		internal static void EndFrame()
		{
			down.Clear();
			if (_touches.Length > 0 && _touches[0].phase == TouchPhase.Began)
			{
				_touches[0].phase = TouchPhase.Ended;
			}
			else
			{
				_touches = new Touch[0];
			}
		}

		internal static void Reset()
		{
			down.Clear();
			_touches = new Touch[0];
			axes.Clear();
			held.Clear();
			mousePosition = Vector3.zero;
			acceleration = Vector3.zero;
		}
	}
}
