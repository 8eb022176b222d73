// Stand-in written from the program's callers: Monosyne.Scene.V3.Widgets.IPaginator is used here but not held by this program.

namespace Monosyne.Scene.V3.Widgets
{
    public partial interface IPaginator<T>
    {
        bool CanMoveBackwards { get; set; }
        bool CanMoveForward { get; set; }
        dynamic Current { get; set; }
        event global::System.Action CurrentChanged;
        void MoveBackwards();
        void MoveForward();
    }
}
