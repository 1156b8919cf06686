/*
 * Power-up that reports a decimal bonus to earnings from sales.
 */
namespace Production_line.OfflineIncome
{
    public interface IEarningPowerUp : IPowerUp
    {
        decimal GetEarningBonus();
    }
}
