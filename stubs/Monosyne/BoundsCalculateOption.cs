// Stand-in for the Monosyne engine's bounds option (Monosyne.BoundsCalculateOption): whether a node's bounds take in
// its children or only the node itself.
namespace Monosyne
{
    public enum BoundsCalculateOption
    {
        WithChildren,
        OnlySelf
    }
}
