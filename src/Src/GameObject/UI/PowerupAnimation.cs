/*
 * Slows game time to slowDownTimeScale while a powerup intro plays and restores speed 1 when the
 * object is destroyed. The name label and logo texture are set from outside, and a logo name with
 * no match in logoTextures sets a null texture.
 */
using UnityEngine;

public class PowerupAnimation : MonoBehaviour
{
    public Texture2D[] logoTextures;
    public UILabel nameLabel;
    public MeshRenderer logoMeshRenderer;

    public float slowDownTimeScale = 0.08f;

    public void Start()
    {
        SetTimeScale(slowDownTimeScale);
    }

    public void OnDestroy()
    {
        SetTimeScale(1);
    }

    public void SetPowerupName(string name)
    {
        nameLabel.text = name;
    }

    public void SetLogoTexture(string name)
    {
        logoMeshRenderer.material.mainTexture = GetLogoTexture(name);
    }

    private Texture2D GetLogoTexture(string name)
    {
        foreach (Texture2D logoTexture in logoTextures)
        {
            if (logoTexture.name == name)
                return logoTexture;
        }
        return null;
    }

    public void SetTimeScale(float timeScale)
    {
        Time.timeScale = timeScale;
        Time.fixedDeltaTime = MainController.instance.defaultFixedDeltaTime * timeScale;

        // Animations on this object get speed 1/timeScale so they still run at real-time speed; at
        // 0.08 the speed is 12.5.
        foreach (AnimationState state in animation)
        {
            state.speed = 1f / timeScale;
        }
    }
}
