/*
 * Power-up that reports a decimal bonus to car selling speed.
 */
namespace Production_line.OfflineIncome
{
    public interface IFasterCarSellingPowerUp : IPowerUp
    {
        decimal GetCarSellingBonus();
    }
}
