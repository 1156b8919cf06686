using System;

/// <summary>
/// Save data of the great offer: when its two hours began.
/// </summary>
public class GreatOfferData
{
    public bool offerWasShownBefore;
    public DateTime offerWasAvailable;
}
