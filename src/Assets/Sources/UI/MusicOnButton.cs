/*
 * Turns music on through AudioUtils when clicked.
 */
using UnityEngine;
using Utils;

public class MusicOnButton : MonoBehaviour {
    void OnClick() {
        AudioUtils.SetMusic(true);
    }
}
