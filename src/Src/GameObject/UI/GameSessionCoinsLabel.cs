/*
 * Shows the current session's coin count in a UILabel. It reads the initial value in Start and
 * then follows MainGame's coinsUpdated event until the object is destroyed.
 */
using UnityEngine;

public class GameSessionCoinsLabel : MonoBehaviour
{
    private UILabel label;

    private void Start()
    {
        label = GetComponent<UILabel>();
        SetCoins(MainGame.instance.coins);
        MainGame.instance.coinsUpdated += OnCoinsUpdated;
    }

    private void OnCoinsUpdated(int coins)
    {
        SetCoins(coins);
    }

    private void SetCoins(float coins)
    {
        label.text = coins.ToString();
    }

    public void OnDestroy()
    {
        MainGame.instance.coinsUpdated -= OnCoinsUpdated;
    }
}
