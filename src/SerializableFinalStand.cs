using System;

[Serializable]
public class SerializableFinalStand
{
    public States.FinalStandState state;
    public bool revisionInProgress;
    public float timePassed;

    public SerializableFinalStand(FinalStand finalStand)
    {
        state = finalStand.FinalStandState;
        revisionInProgress = finalStand.revisionInProgress;
        timePassed = finalStand.timePassed;
    }

    /// <summary>
    /// Writes back the same three fields the constructor captured, so a round trip restores state,
    /// time and revision flag.
    /// </summary>
    public void Load(FinalStand finalStand)
    {
        finalStand.FinalStandState = state;
        finalStand.timePassed = timePassed;
        finalStand.revisionInProgress = revisionInProgress;
    }

}
