// Stand-in written from the program's callers: Monosyne.Renderers.VAlignment is used here but not held by this program.
// The vertical alignment of a picture in the area it is drawn in.

namespace Monosyne.Renderers
{
    public enum VAlignment
    {
        Top,
        Center,
        Bottom
    }
}
