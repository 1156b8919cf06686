/*
 * Power-up that reports a decimal bonus to stands' ideal-part chances.
 */
namespace Production_line.OfflineIncome
{
    public interface IStandQualityPowerUp : IPowerUp
    {
        decimal GetStandQualityBonus();
    }
}
