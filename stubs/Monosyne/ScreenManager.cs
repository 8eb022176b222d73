// Stand-in written from the program's callers: Monosyne.ScreenManager is used here but not held by this program.

namespace Monosyne
{
    public partial class ScreenManager
    {
        public virtual global::Monosyne.Rectangle CoordinateSystem { get; set; }
        public virtual global::SF.Common.Screen.GameOrientation Orientation { get; set; }
        public virtual dynamic Projection { get; set; }
        public event global::System.Action<global::Monosyne.RectangleF> ProjectionChanged;
        public virtual dynamic Settings { get; set; }
    }
}
