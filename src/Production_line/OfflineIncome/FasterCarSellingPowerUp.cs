namespace Production_line.OfflineIncome
{
    /// <summary>
    /// Holds a selling speed offset; the field name says quality but the value is the selling
    /// bonus, and it is kept without validation.
    /// </summary>
    public class FasterCarSellingPowerUp : PowerUp, IFasterCarSellingPowerUp
    {
        private readonly decimal _qualityBonus;

        /// <summary>
        ///     Represents the speed bonus that a given power-up gives on the selling speed.
        ///     Acts as an offset of the original time, so for example an Office Manager with 25% speed bonus would have a value
        ///     of 0.25.
        ///     Negative values simulate a speed decrease, while 0 does not alter the original speed.
        /// </summary>
        /// <param name="qualityBonus">
        ///     Bonus percentage represented as decimal (example, 2x bonus would be passed as 2, while 25% bonus
        ///     would be passed as 0.25).
        /// </param>
        /// <param name="secondsRemaining">
        ///     Seconds remaining of the power-up, 0 gives a permanent power-up.
        /// </param>
        public FasterCarSellingPowerUp(decimal qualityBonus, int secondsRemaining = 0) : base(secondsRemaining)
        {
            _qualityBonus = qualityBonus;
        }

        /// <summary>
        /// Returns the stored offset, for example 0.25 for a quarter faster and a negative value
        /// for slower.
        /// </summary>
        public decimal GetCarSellingBonus()
        {
            return _qualityBonus;
        }
    }
}
