// Stand-in for the Monosyne engine's size modes (Monosyne.Scene.SizeMode): whether a table keeps its size or shrinks
// to its cells.
namespace Monosyne.Scene
{
    public enum SizeMode
    {
        Steady,
        Shrink,
        Fixed
    }
}
