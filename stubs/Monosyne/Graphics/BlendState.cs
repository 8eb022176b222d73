// Stand-in for the Monosyne engine's blend state (Monosyne.Graphics.BlendState): how a draw mixes with what lies under it.
namespace Monosyne.Graphics
{
    public class BlendState
    {
    }
}
