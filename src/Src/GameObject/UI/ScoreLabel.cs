/*
 * Displays MainGame's score rounded down, for example 12.7 as "12". It updates through the
 * scoreUpdated event and unsubscribes on destroy.
 */
using UnityEngine;

public class ScoreLabel : MonoBehaviour
{
    private UILabel label;

    private void Start()
    {
        label = GetComponent<UILabel>();
        SetScore(MainGame.instance.score);
        MainGame.instance.scoreUpdated += OnScoreUpdated;
    }

    private void OnScoreUpdated(float score)
    {
        SetScore(score);
    }

    private void SetScore(float score)
    {
        label.text = Mathf.FloorToInt(score).ToString();
    }

    public void OnDestroy()
    {
        MainGame.instance.scoreUpdated -= OnScoreUpdated;
    }
}
