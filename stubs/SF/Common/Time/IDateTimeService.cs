// Stand-in for the framework's clock contract (SF.Common.Time.IDateTimeService).
using System;

namespace SF.Common.Time
{
    public interface IDateTimeService
    {
        DateTime UtcNow();

        /// <summary>The latest time there is: a time that never comes (125/Auctions' preview auction never expires).</summary>
        DateTime MaxValue => DateTime.MaxValue;
    }
}
