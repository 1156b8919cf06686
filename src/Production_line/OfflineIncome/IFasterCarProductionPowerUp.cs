/*
 * Power-up that reports a decimal bonus to car production speed.
 */
namespace Production_line.OfflineIncome
{
    public interface IFasterCarProductionPowerUp : IPowerUp
    {
        decimal GetCarProductionBonus();
    }
}
