using UnityEngine;

public class PlayButton : MenuElement
{
	public void OnClick()
	{
		MainController.instance.rootScene.GetComponent<MenuBgMusicPlayer>().StopBgMusic();
		MainController.instance.SetRootScene("Scenes/MainGameScene");
	}
}
