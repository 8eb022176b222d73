// Stand-in for the Monosyne engine's blend states (Monosyne.Graphics.BlendStatesManager).
namespace Monosyne.Graphics
{
    public class BlendStatesManager
    {
        public BlendState AlphaBlend { get; } = new BlendState();
    }
}
