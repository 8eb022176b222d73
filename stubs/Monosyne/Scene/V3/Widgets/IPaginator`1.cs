// Stand-in for the engine's paging contract (Monosyne.Scene.V3.Widgets.IPaginator<T>): a current item among several, moved
// forward and back.
using System;

namespace Monosyne.Scene.V3.Widgets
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
