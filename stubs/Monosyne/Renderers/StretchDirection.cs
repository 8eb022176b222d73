// Stand-in for the Monosyne engine's stretch directions (Monosyne.Renderers.StretchDirection): whether content is only
// grown, only shrunk, or both, to fill its box.
namespace Monosyne.Renderers
{
    public enum StretchDirection
    {
        Both,
        UpOnly,
        DownOnly,
        // Another name some callers use for Both.
        BothDirections = Both
    }
}
