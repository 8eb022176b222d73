// Stand-in for the Monosyne engine's vertical text alignment (Monosyne.Renderers.VAlignment).

namespace Monosyne.Renderers
{
    public enum VAlignment
    {
        Top,
        Center,
        Bottom
    }
}
