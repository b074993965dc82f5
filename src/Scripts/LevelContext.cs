using System.Collections.Generic;
using UnityEngine;
using TrackSections;

public class LevelContext
{
    public DirectionalPoint3 lastTrackSectionEndPoint;
    public float totalTrackLength;
    public float distanceTravelled;

    private MainGame mainGame;
    private List<TrackSectionDescription> trackSectionHistory = new List<TrackSectionDescription>();
    private float lastPowerupTrackLength;
    private float lastStartEdgeTrackLength;

    public LevelContext(MainGame mainGame, float levelHeight)
    {
        this.mainGame = mainGame;
        lastTrackSectionEndPoint = new DirectionalPoint3(new Vector3(0.0f, levelHeight, 0.0f), Quaternion.identity);
    }

    public void AddTrackSectionDescriptionToHistory(TrackSection trackSection)
    {
        if (trackSection.ContainsPowerup())
        {
            lastPowerupTrackLength = totalTrackLength;
        }

        if (trackSection.trackSectionDescription.hasStartEdge)
        {
            lastStartEdgeTrackLength = totalTrackLength;
        }

        trackSectionHistory.Add(trackSection.trackSectionDescription);
        lastTrackSectionEndPoint = trackSection.endPoint;
        totalTrackLength += trackSection.GetPathLength();
    }

    public TrackSectionDescription GetLastTrackSectionDescription()
    {
        if (trackSectionHistory.Count == 0)
        {
            return null;
        }

        return trackSectionHistory[trackSectionHistory.Count - 1];
    }

    public int GetTrackSectionHistoryLength()
    {
        return trackSectionHistory.Count;
    }

    public int GetTrackSectionCountSincePreviousEndEdge()
    {
        for (int i = trackSectionHistory.Count - 1; i >= 0; i--)
        {
            if (trackSectionHistory[i].hasEndEdge)
            {
                return trackSectionHistory.Count - 1 - i;
            }
        }

        return trackSectionHistory.Count;
    }

    public int GetTrackSectionCountSinceTrackSectionDescription(TrackSectionDescription trackSectionDescription)
    {
        int index = trackSectionHistory.LastIndexOf(trackSectionDescription);

        if (index < 0)
        {
            return int.MaxValue;
        }

        return trackSectionHistory.Count - 1 - index;
    }

    public float DistanceFromLastPowerup()
    {
        return totalTrackLength - lastPowerupTrackLength;
    }

    public float DistanceFromLastStartEdge()
    {
        return totalTrackLength - lastStartEdgeTrackLength;
    }

    public float GetLevelHeight()
    {
        return lastTrackSectionEndPoint.position.y;
    }

    public MonsterController GetPlayerController()
    {
        return mainGame.playerController;
    }

    public LocalPlayer GetLocalPlayer()
    {
        return MainController.instance.localPlayer;
    }

    public void SetNewPlayerPosition(Vector3 position)
    {
        distanceTravelled = Utils.MathUtils.Max2(distanceTravelled, mainGame.currentTrackSection.GetTotalDistanceTravelled(position));
    }

    public void ResetPlayerPositionOnTrackPath(Vector3 position)
    {
        distanceTravelled = mainGame.currentTrackSection.GetTotalDistanceTravelled(position);
    }
}
