/// <summary>
/// Lists three offer states with fixed integer values 0, 1 and 2.
/// </summary>
public enum GreatOfferState {
    WaitingForFirstOffer = 0,
    FirstOfferAvailable = 1,
    RemoteConfigOffers = 2
}
