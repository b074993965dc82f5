using UnityEngine;
using GameEvents;

public class StartGameIntroScene : MonoBehaviour {
    public Animation introAnimation;
    
	// Use this for initialization
	void Start () {
        Prefs.SetValue("IntroPlayed", true);
	}
	
	// Update is called once per frame
    public void Update()
    {
        // Polled every frame. Once the intro animation stops playing, it hands off to player
        // selection.
        if (!introAnimation.isPlaying)
        {
            MainController.instance.SetRootScene("Scenes/PlayerSelectionScene");
        }
    }
}
