// Stand-in for the Monosyne engine's horizontal text alignment (Monosyne.Renderers.HAlignment).
namespace Monosyne.Renderers
{
    public enum HAlignment
    {
        Left,
        Center,
        Right
    }
}
