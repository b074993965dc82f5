// Stand-in for Unity's audio: sources play clips silently, their play position advancing with real time.
using System;
using System.Globalization;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		public int frequency = 44100;
		public int samples = 44100;

		public float length
		{
			get { return (float)samples / frequency; }
			set { samples = (int)(value * frequency); }
		}

		public override string name
		{
			get { return base.name; }
			set
			{
				int colon = value.LastIndexOf(':');
				float seconds;
				if (colon >= 0 && float.TryParse(value.Substring(colon + 1), NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
				{
					length = seconds;
					value = value.Substring(0, colon);
				}
				base.name = value;
			}
		}
	}

	public class AudioListener : Behaviour
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool loop;
		float _pitch = 1f;
		[NonSerialized] bool playing;
		[NonSerialized] bool paused;
		[NonSerialized] float position;
		[NonSerialized] float since;
		[NonSerialized] float oneShotEnd;

		void Advance()
		{
			float now = Time.realtimeSinceStartup;
			playing &= clip != null;
			if (playing && !paused)
			{
				position += (now - since) * clip.frequency * Math.Abs(_pitch);
				if (position >= clip.samples)
				{
					playing = loop && clip.samples > 0;
					position = playing ? position % clip.samples : 0f;
				}
			}
			since = now;
		}

		public float pitch
		{
			get { return _pitch; }
			set
			{
				Advance();
				_pitch = value;
			}
		}

		public bool isPlaying
		{
			get
			{
				Advance();
				return playing && !paused || since < oneShotEnd;
			}
		}

		public int timeSamples
		{
			get
			{
				Advance();
				return (int)position;
			}
		}

		public void Play()
		{
			Advance();
			if (!playing || !paused)
			{
				position = 0f;
			}
			playing = clip != null;
			paused = false;
		}

		public void Pause()
		{
			Advance();
			paused = true;
		}

		public void Stop()
		{
			playing = false;
			paused = false;
			position = 0f;
			oneShotEnd = 0f;
		}

		public void PlayOneShot(AudioClip clip, float volumeScale = 1f)
		{
			Advance();
			oneShotEnd = Math.Max(oneShotEnd, since + clip.length / Math.Abs(_pitch));
		}

		void OnDisable()
		{
			Stop();
		}
	}
}
