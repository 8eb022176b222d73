// Stand-in for the framework's paging contract (SF.Common.Utils.IPaginator<T>): a current item among several, moved
// forward and back.
using System;

namespace SF.Common.Utils
{
    public interface IPaginator<T>
    {
        T Current { get; }

        bool CanMoveForward { get; }

        bool CanMoveBackwards { get; }

        event Action CurrentChanged;

        void MoveForward();

        void MoveBackwards();
    }
}
