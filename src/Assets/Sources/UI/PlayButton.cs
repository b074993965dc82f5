using UnityEngine;

public class PlayButton : MenuElement
{
	public void OnClick()
	{
		MainController.instance.SetRootScene("Scenes/MainGameScene");
	}
}
