/*
 * Rocket ride. Restart records the current score as the start distance, disables normal player
 * control, moves the player to the no-collision layer, switches to the rocket camera and shows the
 * rocket part. Each frame, Move steers the CharacterController toward a point past the end of the
 * current track section while climbing toward maxTargetHeight. Distance flown is the score gained
 * since the start. Within 60 of the fly distance the ending begins, easing toward walking speed
 * and a lower height. On arrival the track is swapped for a landing section and the player is
 * reset there. Finish undoes the control, layer, camera and part changes.
 */
using Upgrades;
using Upgrades.Descriptions;
using UnityEngine;
using Utils;

public class RocketPowerup : ActivePowerup
{
    public float maxTargetHeight = 25.0f;

    public float maxSpeed = 50.0f;

    public GameObject rocketParticlePrefab;

    private CharacterController controller;

    GameObject effect;

    Quaternion currentTargetRotation;

    float startDistance;
    float flyDistance;

    float speed;

    public override void Awake()
    {
        base.Awake();
        controller = GetComponent<CharacterController>();
    }

    public Powerups.RocketPowerupDescription rocketPowerupDescription
    {
        get
        {
            return powerupDescription as Powerups.RocketPowerupDescription;
        }
    }

    public override void Restart()
    {
        base.Restart();

        speed = maxSpeed;

        // Distance is tracked through the score, so GetDistanceTravelled is the score minus this
        // value.
        startDistance = MainGame.instance.score;
        flyDistance = GetFlyDistance();

        MainGame.instance.SetCameraBehaviour<RocketCamera>();
        playerController.enabled = false;
        playerController.SetLayer(MainGame.instance.noCollisionLayer);
        animation.Play("rocket");
        PenguinParts.ShowPart(playerController.gameObject, rocketPowerupDescription.rocketPartName);

        // Seeded with the target rotation, so the first Lerp in Move starts from a heading toward
        // the track end rather than from an arbitrary rotation.
        currentTargetRotation = CalculateTargetRotation(maxTargetHeight);

        if (rocketParticlePrefab != null)
        {
            effect = GameObjectUtils.InstantiateGameObject(rocketParticlePrefab, transform);
        }
    }

    public override void Finish()
    {
        base.Finish();

        MainGame.instance.SetCameraBehaviour<MonsterChaseCamera>();
        playerController.enabled = true;
        playerController.SetLayer(MainGame.instance.playerLayer);
        PenguinParts.HidePart(playerController.gameObject, rocketPowerupDescription.rocketPartName);

        if (effect != null)
        {
            Destroy(effect);
        }
    }

    float GetFlyDistance()
    {
        var distance = rocketPowerupDescription.defaultDistance;

        if (upgrade != null)
        {
            var distanceUpgradeComponent = upgrade.GetLatestAppearingUpgradeComponent<DistanceUpgradeComponent>();

            if (distanceUpgradeComponent != null)
            {
                distance = distanceUpgradeComponent.distance;
            }
        }

        return distance;
    }

    protected override void UpdateNormal()
    {
        Move(maxTargetHeight);
    }

    void Move(float targetHeight)
    {
        var forward = MainGame.instance.currentTrackSection.GetForwardVectorAtPoint(transform.position).normalized;
        // The vertical component falls linearly with height. With the default maxTargetHeight of
        // 25 it is 1 at y 0, 0.5 at y 12.5 and 0 at y 25. This only orients the model; movement
        // uses currentTargetRotation.
        forward.y = (maxTargetHeight - transform.position.y) / maxTargetHeight;

        transform.forward = forward;

        var targetRotation = CalculateTargetRotation(targetHeight);

        // Eases the heading toward the target at a rate of 4 per second; at 60 frames per second,
        // each frame covers about 6.7% of the remaining turn.
        currentTargetRotation = Quaternion.Lerp(currentTargetRotation, targetRotation, 4.0f * Time.deltaTime);

        // Moves speed units per second along the smoothed heading.
        var amountToMove = currentTargetRotation * Vector3.forward * speed * Time.deltaTime;

        controller.Move(amountToMove);
    }

    Quaternion CalculateTargetRotation(float targetHeight)
    {
        DirectionalPoint3 endPoint = MainGame.instance.currentTrackSection.endPoint;
        // Aims 50 units past the section's end point along its end direction. The direction is
        // flattened next, so the climb can be added separately.
        var targetDirection = (endPoint.position + endPoint.rotation * Vector3.forward * 50.0f) - transform.position;

        targetDirection.y = 0.0f;
        targetDirection = targetDirection.normalized;

        // Climb slope relative to the flat unit direction: aiming for 25 from y 5 with
        // maxTargetHeight 25 gives (25 - 5) / 25 = 0.8.
        targetDirection.y = (targetHeight - transform.position.y) / maxTargetHeight;
        var targetRotation = Quaternion.LookRotation(targetDirection);
        return targetRotation;
    }

    protected override bool IsTimeToStartEnding()
    {
        // With a fly distance of 200, the ending starts once 140 has been flown; if the fly
        // distance is 60 or less, it starts straight away.
        return flyDistance - GetDistanceTravelled() <= 60.0f;
    }

    protected override bool IsTimeToEnd()
    {
        return GetDistanceTravelled() >= flyDistance;
    }

    public override void StartEnding()
    {
        base.StartEnding();

        if (effect != null)
        {
            Destroy(effect);
        }
    }

    protected override void UpdateEnding()
    {
        if (IsTimeToEnd())
        {
            MainGame.instance.FadeFromBlack();
            MainGame.instance.ReplaceCurrentTrackSectionWithLandingTrackSection();
            // Passes an offset of 15 upward when placing the player on the landing track.
            MainGame.instance.ResetPlayerPositionMidGameAtCurrentTrack(new Vector3(0.0f, 15.0f, 0.0f));
        }
        else
        {
            // Speed approaches walkSpeed by roughly Time.deltaTime of the remaining gap each
            // frame, while the aim drops to 60% of maxTargetHeight, which is 15 by default.
            speed = Mathf.Lerp(speed, playerController.walkSpeed, Time.deltaTime);
            Move(maxTargetHeight * 0.6f);
        }
    }

    private float GetDistanceTravelled()
    {
        return MainGame.instance.score - startDistance;
    }

    /// <summary>
    /// Score value at which the flight ends; for example, a start of 1000 plus a fly distance of
    /// 300 gives 1300.
    /// </summary>
    public float GetEndDistance()
    {
        return startDistance + flyDistance;
    }
}
