// Stand-in for iTween: move, scale and camera fade tweens run by a component on their target, and Catmull-Rom path math.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType
	{
		linear,
		easeOutQuad,
		easeInQuart,
		easeOutQuart,
		easeOutExpo,
		easeOutBack,
		easeOutElastic
	}

	enum Kind
	{
		Move,
		Scale,
		Fade
	}

	static GameObject cameraFade;
	static float fadeAmount;

	Hashtable args;
	Kind kind;
	bool from;
	bool running;
	bool done;
	float elapsed;
	float lastRealTime;
	Vector3 start;
	Vector3 end;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			hash[((string)args[i]).ToLower()] = args[i + 1];
		}
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		Launch(target, args, Kind.Move, false);
	}

	public static void ScaleTo(GameObject target, Hashtable args)
	{
		Launch(target, args, Kind.Scale, false);
	}

	public static void ScaleFrom(GameObject target, Hashtable args)
	{
		Launch(target, args, Kind.Scale, true);
	}

	public static GameObject CameraFadeAdd()
	{
		if (cameraFade == null)
		{
			cameraFade = new GameObject("iTween Camera Fade");
		}
		return cameraFade;
	}

	public static void CameraFadeFrom(float amount, float time)
	{
		Launch(CameraFadeAdd(), Hash("x", amount, "time", time), Kind.Fade, true);
	}

	public static void Stop(GameObject target)
	{
		foreach (iTween tween in target.GetComponents<iTween>())
		{
			tween.Dispose();
		}
	}

	public static Vector3 PointOnPath(Vector3[] path, float percent)
	{
		Vector3[] p = new Vector3[path.Length + 2];
		Array.Copy(path, 0, p, 1, path.Length);
		p[0] = 2f * path[0] - path[1];
		p[p.Length - 1] = 2f * path[path.Length - 1] - path[path.Length - 2];
		int sections = p.Length - 3;
		float s = Mathf.Clamp01(percent) * sections;
		int i = Mathf.Min(Mathf.FloorToInt(s), sections - 1);
		float u = s - i;
		Vector3 a = p[i], b = p[i + 1], c = p[i + 2], d = p[i + 3];
		return 0.5f * ((-a + 3f * b - 3f * c + d) * (u * u * u) + (2f * a - 5f * b + 4f * c - d) * (u * u) + (c - a) * u + 2f * b);
	}

	public static float PathLength(Vector3[] path)
	{
		int steps = path.Length * 20;
		float length = 0f;
		Vector3 previous = path[0];
		for (int i = 1; i <= steps; i++)
		{
			Vector3 point = PointOnPath(path, (float)i / steps);
			length += Vector3.Distance(previous, point);
			previous = point;
		}
		return length;
	}

	static void Launch(GameObject target, Hashtable args, Kind kind, bool from)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.args = args;
		tween.kind = kind;
		tween.from = from;
		tween.lastRealTime = Time.realtimeSinceStartup;
		if (Number("delay", 0f, args) <= 0f)
		{
			tween.Begin();
		}
	}

	static float Number(string key, float fallback, Hashtable args)
	{
		object value = args[key];
		return value == null ? fallback : Convert.ToSingle(value);
	}

	bool local
	{
		get { return args["islocal"] != null && Convert.ToBoolean(args["islocal"]); }
	}

	Vector3 current
	{
		get { return kind == Kind.Fade ? new Vector3(fadeAmount, 0f, 0f) : kind == Kind.Scale ? transform.localScale : local ? transform.localPosition : transform.position; }
		set
		{
			if (kind == Kind.Fade)
			{
				fadeAmount = value.x;
			}
			else if (kind == Kind.Scale)
			{
				transform.localScale = value;
			}
			else if (local)
			{
				transform.localPosition = value;
			}
			else
			{
				transform.position = value;
			}
		}
	}

	void Begin()
	{
		running = true;
		foreach (iTween other in GetComponents<iTween>())
		{
			if (other != this && other.running && !other.done && other.kind == kind)
			{
				other.Dispose();
			}
		}
		start = current;
		object target = args[kind == Kind.Scale ? "scale" : "position"];
		end = target is Vector3 ? (Vector3)target : new Vector3(Number("x", start.x, args), Number("y", start.y, args), Number("z", start.z, args));
		if (from)
		{
			Vector3 swap = start;
			start = end;
			end = swap;
			current = start;
		}
	}

	void OnEnable()
	{
		lastRealTime = Time.realtimeSinceStartup;
	}

	void Update()
	{
		if (done)
		{
			return;
		}
		float now = Time.realtimeSinceStartup;
		bool realTime = args["ignoretimescale"] != null && Convert.ToBoolean(args["ignoretimescale"]);
		elapsed += realTime ? now - lastRealTime : Time.deltaTime;
		lastRealTime = now;
		float delay = Number("delay", 0f, args);
		if (elapsed < delay)
		{
			return;
		}
		if (!running)
		{
			Begin();
		}
		float time = Number("time", 1f, args);
		float t = time > 0f ? Mathf.Clamp01((elapsed - delay) / time) : 1f;
		current = start + (end - start) * Ease(t);
		if (t < 1f)
		{
			return;
		}
		Dispose();
		string method = args["oncomplete"] as string;
		if (method != null)
		{
			GameObject receiver = args["oncompletetarget"] as GameObject;
			(receiver != null ? receiver : gameObject).SendMessage(method, args["oncompleteparams"], SendMessageOptions.DontRequireReceiver);
		}
	}

	float Ease(float t)
	{
		float u = 1f - t;
		switch (args["easetype"] is EaseType ? (EaseType)args["easetype"] : EaseType.easeOutExpo)
		{
			case EaseType.linear:
				return t;
			case EaseType.easeOutQuad:
				return 1f - u * u;
			case EaseType.easeInQuart:
				return t * t * t * t;
			case EaseType.easeOutQuart:
				return 1f - u * u * u * u;
			case EaseType.easeOutBack:
				return 1f + u * u * (1.70158f - 2.70158f * u);
			case EaseType.easeOutElastic:
				return t >= 1f ? 1f : Mathf.Pow(2f, -10f * t) * Mathf.Sin((t - 0.075f) * 2f * Mathf.PI / 0.3f) + 1f;
			default:
				return t >= 1f ? 1f : 1f - Mathf.Pow(2f, -10f * t);
		}
	}

	void Dispose()
	{
		done = true;
		Destroy(this);
	}
}
