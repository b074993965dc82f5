using UnityEngine;

public class MenuCloseButton : MenuElement
{
	public void OnClick()
	{
		menuBase.Deactivate();
	}
}
