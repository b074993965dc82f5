// Stand-in for NGUI's button behaviours: UIButtonColor, UIButtonScale, UIImageButton, UICheckbox and UIInput.
using UnityEngine;

public class UIButtonColor : MonoBehaviour
{
	public GameObject tweenTarget;
	public Color hover = new Color(0.6f, 1f, 0.2f, 1f);
	public Color pressed = Color.grey;
	public float duration = 0.2f;
}

public class UIButtonScale : MonoBehaviour
{
	public Vector3 hover = new Vector3(1.1f, 1.1f, 1.1f);
	public Vector3 pressed = new Vector3(1.05f, 1.05f, 1.05f);
	public float duration = 0.2f;
}

public class UIImageButton : MonoBehaviour
{
	public UISprite target;
	public string normalSprite;
	public string pressedSprite;

	void OnPress(bool isPressed)
	{
		if (enabled && target != null)
		{
			target.spriteName = isPressed ? pressedSprite : normalSprite;
			target.MakePixelPerfect();
		}
	}
}

public class UICheckbox : MonoBehaviour
{
	public bool isChecked = true;

	void Start()
	{
		isChecked = true;
	}

	void OnClick()
	{
		if (enabled)
		{
			isChecked = !isChecked;
		}
	}
}

public class UIInput : MonoBehaviour
{
	public UILabel label;

	string value = "";

	public string text
	{
		get { return value; }
		set
		{
			this.value = value;
			if (label != null)
			{
				label.text = value;
			}
		}
	}
}
