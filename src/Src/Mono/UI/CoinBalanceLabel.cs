/*
 * Shows the local player's coin balance. It subscribes to coinsUpdated and calls the handler once
 * right away so the label is filled before the first change.
 */
using UnityEngine;

public class CoinBalanceLabel : MonoBehaviour
{
    private UILabel label;

    void Start()
    {
        label = GetComponent<UILabel>();

        MainController.instance.localPlayer.coinsUpdated += this.OnCoinsUpdated;
        OnCoinsUpdated();
    }

    private void OnCoinsUpdated()
    {
        label.text = string.Empty + MainController.instance.localPlayer.coins;
    }

    public void OnDestroy()
    {
        MainController.instance.localPlayer.coinsUpdated -= this.OnCoinsUpdated;
    }
}
