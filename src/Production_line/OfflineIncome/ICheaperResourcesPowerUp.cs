/*
 * Power-up that reports a decimal bonus to resource costs.
 */
namespace Production_line.OfflineIncome
{
    public interface ICheaperResourcesPowerUp : IPowerUp
    {
        decimal GetResourcesCostBonus();
    }
}
