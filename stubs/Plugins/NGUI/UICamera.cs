// Stand-in for NGUI's UICamera: the touch dispatcher that sends presses, clicks and drags to touchable UI objects.
using UnityEngine;

public class UICamera : MonoBehaviour
{
	public static bool Click(GameObject target)
	{
		if (!Touchable(target))
		{
			return false;
		}
		target.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
		target.SendMessage("OnClick", null, SendMessageOptions.DontRequireReceiver);
		Release(target);
		return true;
	}

	public static bool Drag(GameObject target, Vector2 delta)
	{
		if (!Touchable(target))
		{
			return false;
		}
		target.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
		Input.mousePosition += (Vector3)delta;
		target.SendMessage("OnDrag", delta, SendMessageOptions.DontRequireReceiver);
		Release(target);
		return true;
	}

	static bool Touchable(GameObject target)
	{
		if (target != null && target.active && target.collider != null && target.collider.enabled)
		{
			return true;
		}
		Debug.Log("UICamera: " + (target != null ? target.name : "nothing") + " is not touchable");
		return false;
	}

	static void Release(GameObject target)
	{
		if (target != null)
		{
			target.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
		}
	}
}
