/*
 * Copies three FinalStand fields into a serializable object in the constructor, and Load writes
 * them back onto any given FinalStand.
 */
using System;

[Serializable]
public class SerializableFinalStand
{
    public StandState state;
    public bool revisionInProgress;
    public float timePassed;

    public SerializableFinalStand(FinalStand finalStand)
    {
        state = finalStand.AB;
        revisionInProgress = finalStand.AAB;
        timePassed = finalStand.BAB;
    }

    public void Load(FinalStand finalStand)
    {
        finalStand.AB = state;
        finalStand.BAB = timePassed;
        finalStand.AAB = revisionInProgress;
    }

}
