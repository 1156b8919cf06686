namespace Production_line.OfflineIncome
{
    /// <summary>
    /// Holds an earnings offset applied to the price; the parameter is named speedBonus but sets
    /// the earnings bonus.
    /// </summary>
    public class EarningPowerUp : PowerUp, IEarningPowerUp
    {
        private readonly decimal _effect;

        /// <summary>
        ///     Represents the bonus that a given power-up gives in terms of added income when selling a vehicle to customers,
        ///     allowing them to earn more money on each vehicle sold.
        ///     Acts as an offset of the original price, so for example an CEO with 25% speed bonus would have a value of 0.25.
        /// </summary>
        public EarningPowerUp(decimal speedBonus, int secondsRemaining = 0) : base(secondsRemaining)
        {
            _effect = speedBonus;
        }

        /// <summary>
        /// Returns the stored offset, for example 0.25 for a quarter more per sale.
        /// </summary>
        public decimal GetEarningBonus()
        {
            return _effect;
        }
    }
}
