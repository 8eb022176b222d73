// Stand-in written from the program's callers: ReelsEngine.Lines.ColoringLine is used here but not held by this program.

namespace ReelsEngine.Lines
{
    public partial class ColoringLine
    {
        public ColoringLine() { }
        public virtual dynamic Color { get; set; }
        public ColoringLine(global::Monosyne.Color yellow, dynamic line) { }
        public virtual global::Monosyne.Graphics.Primitives.Polyline Line { get; set; }
    }
}
