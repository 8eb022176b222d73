// Stand-in for the reel engine's coloured line (ReelsEngine.Lines.ColoringLine): a drawable line and the colour it is
// drawn in.
using Monosyne;
using Monosyne.Graphics.Primitives;

namespace ReelsEngine.Lines
{
    public class ColoringLine
    {
        public ColoringLine(Color color, Polyline line)
        {
            Color = color;
            Line = line;
        }

        public Color Color { get; set; }

        public Polyline Line { get; set; }
    }
}
