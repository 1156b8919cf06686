/// <summary>
/// The three currencies that can be animated: money, crystals and fans.
/// </summary>
public enum CurrencyAnimType
{
    Money,
    Crystals,
    Fans,
}
