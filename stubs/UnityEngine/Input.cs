// Stand-in for Unity's Input: the state the host (player example, tests) sets through the static setters.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled
	}

	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public Vector2 deltaPosition { get; set; }
		public float deltaTime { get; set; }
		public int tapCount { get; set; }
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
		static readonly bool[] buttons = new bool[3], buttonsDown = new bool[3], buttonsUp = new bool[3];
		static Touch[] _touches = new Touch[0];

		public static Vector3 mousePosition { get; set; }
		public static Vector3 acceleration { get; set; }
		public static Touch[] touches { get { return (Touch[])_touches.Clone(); } }
		public static int touchCount { get { return _touches.Length; } }

		public static Touch GetTouch(int index)
		{
			return _touches[index];
		}

		public static void SetTouches(params Touch[] touches)
		{
			_touches = touches;
		}

		public static float GetAxisRaw(string axisName)
		{
			float v;
			return axes.TryGetValue(axisName, out v) ? v : 0f;
		}

		public static float GetAxis(string axisName)
		{
			return GetAxisRaw(axisName);
		}

		public static void SetAxis(string axisName, float value)
		{
			axes[axisName] = value;
		}

		public static bool GetKey(KeyCode key)
		{
			return held.Contains(key);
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

		public static bool GetMouseButton(int button)
		{
			return buttons[button];
		}

		public static bool GetMouseButtonDown(int button)
		{
			return buttonsDown[button];
		}

		public static bool GetMouseButtonUp(int button)
		{
			return buttonsUp[button];
		}

		public static void SetMouseButton(int button, bool pressed)
		{
			if (buttons[button] != pressed)
			{
				buttons[button] = pressed;
				(pressed ? buttonsDown : buttonsUp)[button] = true;
			}
		}

		internal static void EndFrame()
		{
			down.Clear();
			System.Array.Clear(buttonsDown);
			System.Array.Clear(buttonsUp);
		}

		internal static void Reset()
		{
			EndFrame();
			axes.Clear();
			held.Clear();
			System.Array.Clear(buttons);
			_touches = new Touch[0];
			mousePosition = Vector3.zero;
			acceleration = Vector3.zero;
		}
	}
}
