// Stand-in for the framework's UI timer model contract (SF.Common.Utils.IUiTimerUpdaterDataProvider): the time left.
using System;

namespace SF.Common.Utils
{
    public interface IUiTimerUpdaterDataProvider
    {
        TimeSpan GetRemainingTime { get; }
    }
}
