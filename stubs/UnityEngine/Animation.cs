// Stand-in for Unity's legacy Animation: named clips of a given length play, queue and stop over time; nothing moves.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
	public enum WrapMode
	{
		Default = 0,
		Once = 1,
		Loop = 2
	}

	public class AnimationState
	{
		public string name;
		public float length = 1f;
		public float time;
		public float speed = 1f;
		public WrapMode wrapMode;
		public bool enabled;
	}

	public class Animation : Behaviour, IEnumerable
	{
		public string clips = "";
		public bool playAutomatically = true;
		[NonSerialized] List<AnimationState> _states;
		[NonSerialized] List<string> queued = new List<string>();

		List<AnimationState> states
		{
			get
			{
				if (_states == null)
				{
					_states = new List<AnimationState>();
					foreach (string clip in clips.Split(';', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries))
					{
						string[] parts = clip.Split(':');
						_states.Add(new AnimationState
						{
							name = parts[0],
							length = parts.Length > 1 ? float.Parse(parts[1], CultureInfo.InvariantCulture) : 1f,
							wrapMode = parts.Length > 2 ? Enum.Parse<WrapMode>(parts[2], true) : WrapMode.Default
						});
					}
				}
				return _states;
			}
		}

		public AnimationState this[string name]
		{
			get { return states.Find(s => s.name == name); }
		}

		public bool isPlaying
		{
			get { return states.Exists(s => s.enabled); }
		}

		public bool IsPlaying(string name)
		{
			AnimationState state = this[name];
			return state != null && state.enabled;
		}

		public bool Play()
		{
			return states.Count > 0 && Play(states[0].name);
		}

		public bool Play(string name)
		{
			queued.Clear();
			return PlayState(this[name]);
		}

		bool PlayState(AnimationState state)
		{
			if (state == null)
			{
				return false;
			}
			foreach (AnimationState other in states)
			{
				if (other != state)
				{
					other.enabled = false;
					other.time = 0f;
				}
			}
			state.enabled = true;
			return true;
		}

		public AnimationState PlayQueued(string name)
		{
			if (isPlaying)
			{
				queued.Add(name);
			}
			else
			{
				PlayState(this[name]);
			}
			return this[name];
		}

		public void Stop()
		{
			queued.Clear();
			foreach (AnimationState state in states)
			{
				state.enabled = false;
				state.time = 0f;
			}
		}

		public void Stop(string name)
		{
			AnimationState state = this[name];
			if (state != null)
			{
				state.enabled = false;
				state.time = 0f;
			}
		}

		public IEnumerator GetEnumerator()
		{
			return states.GetEnumerator();
		}

		void OnEnable()
		{
			if (playAutomatically)
			{
				Play();
			}
		}

		void Update()
		{
			foreach (AnimationState state in states)
			{
				if (state.enabled)
				{
					state.time += Time.deltaTime * state.speed;
					if (state.time >= state.length && (state.wrapMode == WrapMode.Once || state.wrapMode == WrapMode.Default))
					{
						state.enabled = false;
						state.time = 0f;
					}
				}
			}
			while (queued.Count > 0 && !isPlaying)
			{
				PlayState(this[queued[0]]);
				queued.RemoveAt(0);
			}
		}
	}
}
