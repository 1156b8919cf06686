namespace Production_line.OfflineIncome
{
    /// <summary>
    /// Holds a fixed stand quality bonus taken as passed, with no range check, so values above 1 or
    /// below 0 are kept as they are.
    /// </summary>
    public class StandQualityPowerUp : PowerUp, IStandQualityPowerUp
    {
        private readonly decimal _qualityBonus;

        /// <summary>
        ///     Represents the quality bonus given by a lawyer, allowing them to produce better vehicles by reducing the time
        ///     needed, which in turn allows them to produce more of them in the given time constraint, and sell them for a higher
        ///     price.
        ///     The bonus specified in this constructor represents a percentage (for example: 25% allowing a double speed would
        ///     be expressed as 0.25).
        /// </summary>
        /// <param name="qualityBonus">
        ///     Bonus percentage represented as decimal (example, 2x bonus would be passed as 2, while 25% bonus
        ///     would be passed as 0.25).
        /// </param>
        /// <param name="secondsRemaining">
        ///     Seconds remaining of the power-up, 0 gives a permanent power-up.
        /// </param>
        public StandQualityPowerUp(decimal qualityBonus, int secondsRemaining = 0) : base(secondsRemaining)
        {
            _qualityBonus = qualityBonus;
        }

        /// <summary>
        /// Returns the stored bonus unchanged, for example 2 for a doubling or 0.25 for a quarter
        /// more.
        /// </summary>
        public decimal GetStandQualityBonus()
        {
            return _qualityBonus;
        }
    }
}
