/*
 * Giant powerup. On Restart the player becomes invincible, switches to the PenzillaDescription
 * penguin and grows 2.5 times with an elastic tween, while the chase camera takes chaseCamHeight
 * and chaseCamDistance. The original scale, penguin and camera values are saved first.
 * UpdateStarting moves to Normal once scaleUpDuration has passed since startTime. StartEnding
 * shrinks the player back linearly and restores the camera, and Finish snaps every saved value
 * back and clears invincibility. OnImpactDestroy pays out fish when the upgrade allows it.
 */
using Upgrades.Descriptions;
using UnityEngine;
using Utils;

public class GiantPowerup : ActivePowerup
{
    public float scaleUpDuration = 1.5f;
    public float chaseCamHeight = 7.0f;
    public float chaseCamDistance = 8.0f;
    public AudioClip growAudioClip;
    public AudioClip stompAudioClip;
    public GameObject fishRewardFlyconPrefab;

    Vector3 defaultScale;
    PenguinDescription defaultPenguinDescription;
    Shader defaultShader;
    float defaultChaseCamHeight;
    float defaultChaseCamDistance;

    MonsterChaseCamera chaseCam;

    PenguinDescription targetPenguinDescription;
    
    public override void Restart()
    {
        base.Restart();

        // Captured before SetPenguin and the scale tween, so StartEnding and Finish can return to
        // the values from before the powerup.
        defaultScale = playerController.transform.localScale;
        defaultPenguinDescription = playerController.activePenguinDescription;

        targetPenguinDescription = PenguinDatabase.FindPenguinDescription<PenzillaDescription>();
        
        playerController.invincible = true;
        playerController.SetPenguin(targetPenguinDescription);

        // Computed after SetPenguin from the scale at that moment; for example, a scale of (1,1,1)
        // tweens to (2.5,2.5,2.5) over scaleUpDuration.
        var targetScale = playerController.transform.localScale * 2.5f;

        iTween.ScaleTo(playerController.gameObject,
                        iTween.Hash("x", targetScale.x,
                                    "y", targetScale.y,
                                    "z", targetScale.z,
                                    "time", scaleUpDuration,
                                    "easetype", iTween.EaseType.easeOutElastic));

        if (growAudioClip != null)
        {
            Utils.AudioUtils.PlaySoundOneShot(audio, growAudioClip);
        }

        // The main camera must carry a MonsterChaseCamera, because the following lines dereference
        // it.
        chaseCam = Camera.main.GetComponent<MonsterChaseCamera>();

        // Camera values are saved before they are overwritten; both StartEnding and Finish write
        // them back.
        defaultChaseCamHeight = chaseCam.height;
        defaultChaseCamDistance = chaseCam.distance;
        chaseCam.height = chaseCamHeight;
        chaseCam.distance = chaseCamDistance;

        playerController.PlayAnimation("spin");
    }

    protected override void UpdateStarting()
    {
        var timeSinceStart = Time.time - startTime;

        // For example, with scaleUpDuration 1.5 and startTime 10, the switch to Normal happens on
        // the first update at or after time 11.5, when the grow tween's duration is over.
        if (timeSinceStart >= scaleUpDuration)
        {
            RestoreShader();

            state = State.Normal;
        }
    }

    protected override void UpdateNormal()
    {
        if (playerController.IsGrounded())
        {
        }
        else
        {
            // While the player is airborne, any iTween running on the main camera is stopped.
            iTween.Stop(Camera.main.gameObject);
        }
    }

    public override void StartEnding()
    {
        base.StartEnding();

        iTween.Stop(Camera.main.gameObject);

        // Shrinks from whatever scale the grow tween reached back to defaultScale over
        // endingDuration.
        iTween.ScaleTo(playerController.gameObject,
                       iTween.Hash("x", defaultScale.x,
                                   "y", defaultScale.y,
                                   "z", defaultScale.z,
                                   "time", endingDuration,
                                   "easetype", iTween.EaseType.linear));

        chaseCam.height = defaultChaseCamHeight;
        chaseCam.distance = defaultChaseCamDistance;
    }

    void RestoreShader()
    {
    }

    public override void Finish()
    {
        base.Finish();
        
        playerController.invincible = false;

        RestoreShader();

        // The tween is stopped before the scale is assigned, so a grow or shrink tween that is
        // still running can't overwrite the restored scale afterwards.
        iTween.Stop(playerController.gameObject);
        playerController.transform.localScale = defaultScale;
        playerController.SetPenguin(defaultPenguinDescription);
        
        chaseCam.height = defaultChaseCamHeight;
        chaseCam.distance = defaultChaseCamDistance;
    }

    void OnImpactDestroy()
    {
        if (upgrade == null)
        {
            return;
        }

        // Fish are paid out only when the upgrade carries this component.
        var getFishFromDestroyingObstableUpgradeComponent = upgrade.GetLatestAppearingUpgradeComponent<GetFishFromDestroyingObstableUpgradeComponent>();

        if (getFishFromDestroyingObstableUpgradeComponent != null)
        {
            if (fishRewardFlyconPrefab != null)
            {
                // Spawns half as many flying icons as fish awarded, using integer division: a
                // reward of 10 gives 5 icons and a reward of 7 gives 3. The full reward is still
                // added to coins below.
                for(var i = 0; i < getFishFromDestroyingObstableUpgradeComponent.fishReward / 2; i++)
                {
                    var indicatorGo = MainGame.instance.InstantiateEffectGameObject(fishRewardFlyconPrefab);
                    var fishPickupFlycon = indicatorGo.GetComponent<FishPickupFlycon>();
                    // Duration and offset are jittered by up to 0.2, so the icons don't move in
                    // lockstep.
                    fishPickupFlycon.flyDuration += RandomUtils.RangeFloat(-0.2f, 0.2f);
                    fishPickupFlycon.startPosition = transform.position;
                    fishPickupFlycon.positionOffset = new Vector3(RandomUtils.RangeFloat(-0.2f, 0.2f), RandomUtils.RangeFloat(-0.2f, 0.2f), 0.0f);
                    fishPickupFlycon.targetTransform = MainGame.instance.coinIcon.transform;
                    fishPickupFlycon.Restart();
                }
            }
        

            MainGame.instance.coins = MainGame.instance.coins + getFishFromDestroyingObstableUpgradeComponent.fishReward;
        }
    }
    
}
