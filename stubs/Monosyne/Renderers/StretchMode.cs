// Stand-in for the Monosyne engine's ways a sprite fills its size (Monosyne.Renderers.StretchMode).
namespace Monosyne.Renderers
{
    public enum StretchMode
    {
        None,
        Fill,
        AspectFill,
        Uniform,
        UniformToFill,
        /// <summary>A text kept on one line (125's level map error popup).</summary>
        SingleLine,
        KeepAspectRatioByHeight,
        StretchToContainerSize
    }
}
