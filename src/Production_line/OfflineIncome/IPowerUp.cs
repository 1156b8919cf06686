/*
 * Power-up that is permanent or timed, advanced by Tick until it expires.
 */
using System;

namespace Production_line.OfflineIncome
{
    public interface IPowerUp
    {
        bool IsPermanent { get; set; }
        TimeSpan TimeRemaining { get; }
        bool HasExpired { get; }
        void Tick(TimeSpan timeSpan);
    }
}
