// Stand-in for the framework's clock contract (SF.Common.Time.IDateTimeService).
using System;

namespace SF.Common.Time
{
    public interface IDateTimeService
    {
        DateTime UtcNow();
    }
}
