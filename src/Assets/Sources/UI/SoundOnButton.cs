/*
 * Turns sound on through AudioUtils when clicked.
 */
using UnityEngine;
using Utils;

public class SoundOnButton : MonoBehaviour {
    void OnClick() {
        AudioUtils.SetSound(true);
    }
}
