// Stand-in for NGUI's UILocalize: shows the text of its key in the current language on its label, again on each OnLocalize.
using UnityEngine;

public class UILocalize : MonoBehaviour
{
	public string key;

	void OnEnable()
	{
		OnLocalize(Localization.instance);
	}

	void OnLocalize(Localization loc)
	{
		UILabel label = GetComponent<UILabel>();
		if (label != null)
		{
			label.text = loc.Get(key);
		}
	}
}
