namespace Production_line.OfflineIncome
{
    /// <summary>
    /// Holds a fixed production speed offset taken from the constructor without any range check.
    /// </summary>
    public class FasterCarProductionPowerUp : PowerUp, IFasterCarProductionPowerUp
    {
        private readonly decimal _effect;

        /// <summary>
        ///     Represents the speed bonus that a given power-up gives on the construction of vehicles.
        ///     Acts as an offset of the original time, so for example an CEO with 25% speed bonus would have a value of 0.25.
        /// </summary>
        public FasterCarProductionPowerUp(decimal speedBonus, int secondsRemaining = 0) : base(secondsRemaining)
        {
            _effect = speedBonus;
        }

        /// <summary>
        /// Returns the stored offset unchanged, for example 0.25.
        /// </summary>
        public decimal GetCarProductionBonus()
        {
            return _effect;
        }
    }
}
