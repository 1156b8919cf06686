namespace Production_line.OfflineIncome
{
    /// <summary>
    /// Holds a fixed cost modifier for resources; the value is stored as given and never checked,
    /// so any sign or size passes through.
    /// </summary>
    public class CheaperResourcesPowerUp : PowerUp, ICheaperResourcesPowerUp
    {
        private readonly decimal _effect;

        /// <summary>
        ///     Represents the effect that a given power-up has on the cost of resources for a tier of resource.
        ///     Expressed in percentages (for example, an Warehouse with 25% cost reduction would have a effect of 0.25).
        ///     A negative value simulates an increase in the resource cost, while 0 does not alter the cost at all.
        /// </summary>
        public CheaperResourcesPowerUp(decimal effect, int secondsRemaining = 0) : base(secondsRemaining)
        {
            _effect = effect;
        }

        /// <summary>
        /// Returns the fraction unchanged, for example 0.25 for a quarter off.
        /// </summary>
        public decimal GetResourcesCostBonus()
        {
            return _effect;
        }
    }
}
