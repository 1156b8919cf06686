/// <summary>
/// Plain holder for two boolean flags, both false unless set.
/// </summary>
public class TestingData
{
    public bool tournamentShorterTime;
    public bool greatOfferShorterTime;
}
