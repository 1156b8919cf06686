/// <summary>
/// Kinds of value a quick upgrade feature can have: percent, integer, number with a fraction, or
/// seconds.
/// </summary>
public enum QuickUpgradeFeatureType
{
    Percent,
    Integer,
    NumberWithAFraction,
    Seconds,
}
