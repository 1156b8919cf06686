/*
 * Holds one offer's type, the date taken from remote config, its start date and whether it was
 * bought.
 */
using System;

public class Offer {

    public int type;
    public DateTime remoteConfigDate;
    public DateTime startDate;
    public bool bought;

    public Offer(int aType, DateTime aRemoteConfigDate, DateTime aStartDate, bool aBought) {
        type = aType;
        remoteConfigDate = aRemoteConfigDate;
        startDate = aStartDate;
        bought = aBought;
    }

}
