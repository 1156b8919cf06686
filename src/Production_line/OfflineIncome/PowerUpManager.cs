/*
 * Tracks a set of power-ups, sums their bonuses by kind and ages the non-permanent ones over time.
 * The constructor splits off the non-permanent power-ups and caches whether any exist, so Tick can
 * return at once when none do. Tick advances each non-permanent power-up by the elapsed time, then
 * rebuilds both lists without expired entries, so totals computed afterwards no longer include
 * them.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Production_line.OfflineIncome
{
    public class PowerUpManager
    {
        private IEnumerable<IPowerUp> powerUps;
        private IEnumerable<IPowerUp> temporalPowerUps;
        /// <summary>
        /// Cached so Tick skips all work once no non-permanent power-up remains; it must be
        /// recomputed whenever temporalPowerUps is replaced.
        /// </summary>
        private bool hasTemporalPowerUps;

        public PowerUpManager(IEnumerable<IPowerUp> powerUps)
        {
            this.powerUps = powerUps;
            temporalPowerUps = this.powerUps.Where(powerUp => !powerUp.IsPermanent).ToList();
            hasTemporalPowerUps = temporalPowerUps.Any();
        }

        public IEnumerable<IPowerUp> GetPowerUps()
        {
            return powerUps;
        }

        public decimal GetTotalCheaperResourcesBonus()
        {
            // A power-up implementing several bonus interfaces counts in each matching total; with
            // no match Sum returns 0.
            return powerUps
                .Where(powerUp => powerUp is ICheaperResourcesPowerUp)
                .Sum(powerUp => ((ICheaperResourcesPowerUp) powerUp).GetResourcesCostBonus());
        }
        
        public decimal GetTotalFasterCarProductionBonus()
        {
            return powerUps
                .Where(powerUp => powerUp is IFasterCarProductionPowerUp)
                .Sum(powerUp => ((IFasterCarProductionPowerUp) powerUp).GetCarProductionBonus());
        }

        public decimal GetTotalFasterCarSellingBonus()
        {
            return powerUps
                .Where(powerUp => powerUp is IFasterCarSellingPowerUp)
                .Sum(powerUp => ((IFasterCarSellingPowerUp) powerUp).GetCarSellingBonus());
        }

        public decimal GetTotalEarningBonus()
        {
            return powerUps
                .Where(powerUp => powerUp is IEarningPowerUp)
                .Sum(powerUp => ((IEarningPowerUp) powerUp).GetEarningBonus());
        }
        
        public decimal GetTotalStandQualityBonus()
        {
            return powerUps
                .Where(powerUp => powerUp is IStandQualityPowerUp)
                .Sum(powerUp => ((IStandQualityPowerUp) powerUp).GetStandQualityBonus());
        }
        
        public static PowerUpManager GetEmptyManager()
        {
            return new PowerUpManager(new List<IPowerUp>());
        }

        public void Tick(TimeSpan deltaTime)
        {
            if (!hasTemporalPowerUps)
            {
                return;
            }

            foreach (var powerUp in temporalPowerUps)
            {
                powerUp.Tick(deltaTime);
            }
            
            ClearExpiredPowerUps();
        }

        private void ClearExpiredPowerUps()
        {
            // Filters the whole list, so a permanent power-up reporting HasExpired is removed too;
            // ToList fixes the result so later enumerations don't rerun the filter.
            powerUps = powerUps.Where(powerUp => !powerUp.HasExpired).ToList();
            temporalPowerUps = powerUps.Where(powerUp => !powerUp.IsPermanent).ToList();
            hasTemporalPowerUps = temporalPowerUps.Any();
        }
    }
}
