/*
 * Turns music off through AudioUtils when clicked.
 */
using UnityEngine;
using Utils;

public class MusicOffButton : MonoBehaviour {
    void OnClick() {
        AudioUtils.SetMusic(false);
    }
}
