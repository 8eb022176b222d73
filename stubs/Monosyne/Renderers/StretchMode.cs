// Stand-in for the Monosyne engine's sprite stretching (Monosyne.Renderers.StretchMode): how a sprite fills its node.
namespace Monosyne.Renderers
{
    public enum StretchMode
    {
        None,
        Fill,
        Uniform,
        UniformToFill
    }
}
