/*
 * Chooses and builds the next track section for a level. A queue of forced descriptions is drained
 * first, in order. When the queue is empty, a description is picked at random among those whose
 * requirements pass for the current level context, weighted by each one's weight to appear. The
 * chosen description creates the section, which is then initialized with the same context.
 */
using UnityEngine;
using System.Collections.Generic;
using Utils;
using TrackSections;

public class TrackGenerator
{
    /// <summary>
    /// Loaded once from the description database and shared by all generators.
    /// </summary>
    static List<TrackSectionDescription> _trackSectionDescriptions;
    public List<TrackSectionDescription> nextTrackSectionDescriptions = new List<TrackSectionDescription>();

    public static List<TrackSectionDescription> trackSectionDescriptions
    {
        get
        {
            if (_trackSectionDescriptions == null)
            {
                _trackSectionDescriptions = DescriptionDatabase.FindDescriptions<TrackSectionDescription>();
            }

            return _trackSectionDescriptions;
        }
    }
    
    private TrackSectionDescription[] GetValidTrackSectionDescriptions(LevelContext levelContext)
    {
        List<TrackSectionDescription> validTrackSectionDescriptions = new List<TrackSectionDescription>();

        foreach(TrackSectionDescription trackDescription in trackSectionDescriptions)
        {
            if(trackDescription.AreRequirementsSatisfied(levelContext))
            {
                validTrackSectionDescriptions.Add(trackDescription);
            }
        }

        return validTrackSectionDescriptions.ToArray();
    }

    public TrackSection generateNextTrackSection(TrackSectionDescription trackSectionDescription, LevelContext levelContext)
    {
        TrackSection trackSection = trackSectionDescription.CreateTrackSection();

        // The section is initialized with the same context it was chosen under.
        trackSection.initialize(levelContext);

        return trackSection;
    }

    public TrackSection generateNextTrackSection(LevelContext levelContext)
    {
        TrackSectionDescription trackSectionDescription;

        // Queued descriptions bypass the requirement checks and the weights.
        if (nextTrackSectionDescriptions.Count > 0)
        {
            trackSectionDescription = nextTrackSectionDescriptions[0];
            nextTrackSectionDescriptions.RemoveAt(0);
        }
        else
        {
            TrackSectionDescription[] validTrackSectionDescriptions = GetValidTrackSectionDescriptions(levelContext);

            // weights[i] belongs to validTrackSectionDescriptions[i], so the index returned by the
            // weighted pick selects directly from that array.
            float[] weights = new float[validTrackSectionDescriptions.Length];

            for (int i = 0; i < validTrackSectionDescriptions.Length; ++i)
            {
                weights[i] = validTrackSectionDescriptions[i].GetWeightToAppear(levelContext);
            }

            int randomIndex = RandomUtils.PickRandomWeightEntry(weights);
            trackSectionDescription = validTrackSectionDescriptions[randomIndex];
        }
        
        return generateNextTrackSection(trackSectionDescription, levelContext);
    }
}
