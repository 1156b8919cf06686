/*
 * Holds one flag recording whether the new-area-available message was closed.
 */
using UnityEngine;

public class PrestigeInformationData
{
    public bool newAreaIsAvailableMessageWasClosed;
}
