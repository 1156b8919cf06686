/*
 * Tracks how long a bonus lasts: a zero duration marks it permanent, while a positive one is
 * passed through OfflineIncome.GetSecondsInGame into a countdown that each Tick shortens until
 * expiry is flagged.
 */
using System;

namespace Production_line.OfflineIncome
{
    public abstract class PowerUp : IPowerUp
    {
        /// <param name="secondsRemaining">Seconds remaining of the power-up, 0 gives a power-up of limitless duration.</param>
        /// <exception cref="ArgumentOutOfRangeException">Thrown when "secondsRemaining" is less than 0.</exception>
        protected PowerUp(int secondsRemaining = 0)
        {
            if (secondsRemaining < 0)
                throw new ArgumentOutOfRangeException(
                    "secondsRemaining cannot be lower than 0, given: " + secondsRemaining);
            if (secondsRemaining == 0)
            {
                TimeRemaining = TimeSpan.Zero;
                IsPermanent = true;
                return;
            }

            TimeRemaining = TimeSpan.FromSeconds((double)OfflineIncome.GetSecondsInGame(secondsRemaining));
            IsPermanent = false;
        }

        public bool IsPermanent { get; set; }
        public TimeSpan TimeRemaining { get; private set; }
        public bool HasExpired { get; private set; }

        public void Tick(TimeSpan timeSpan)
        {
            // HasExpired is set only on the tick after the countdown reaches zero: with 10 s left,
            // Tick(10 s) leaves zero but not expired, and the next Tick sets the flag.
            if (IsPermanent) return;
            // Permanent power-up, no ticking required

            if (TimeRemaining <= TimeSpan.Zero)
            {
                HasExpired = true;
            }
            else
            {
                // The subtraction can go below zero, e.g. 5 s minus 8 s leaves -3 s.
                TimeRemaining -= timeSpan;
            }
        }
    }
}
