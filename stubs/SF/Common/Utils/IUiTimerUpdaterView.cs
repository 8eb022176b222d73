// Stand-in for the framework's UI timer view contract (SF.Common.Utils.IUiTimerUpdaterView): shows the time left.
using System;

namespace SF.Common.Utils
{
    public interface IUiTimerUpdaterView
    {
        void UpdateTime(TimeSpan newTime);
    }
}
