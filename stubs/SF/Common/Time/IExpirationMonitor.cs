// Stand-in for the framework's expiration monitor contract (SF.Common.Time.IExpirationMonitor): tells once when a set
// time is reached.
using System;

namespace SF.Common.Time
{
    public interface IExpirationMonitor
    {
        /// <summary>The time set is reached.</summary>
        event Action Expired;

        /// <summary>Watches for the time (UTC), instead of any time set before.</summary>
        void SetTime(DateTime time);

        /// <summary>Watches nothing.</summary>
        void Reset();
    }
}
