/*
 * Turns sound off through AudioUtils when clicked.
 */
using UnityEngine;
using Utils;

public class SoundOffButton : MonoBehaviour {
    void OnClick() {
        AudioUtils.SetSound(false);
    }
}
