// Stand-in for the Monosyne engine's ways a sprite fills its size (Monosyne.Renderers.StretchMode).
namespace Monosyne.Renderers
{
    public enum StretchMode
    {
        None,
        Fill,
        AspectFill,
        Uniform,
        UniformToFill
    }
}
