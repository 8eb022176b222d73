// Stand-in for the Monosyne engine's render support (Monosyne.Graphics.RenderSupport): the game's shared render states.
namespace Monosyne.Graphics
{
    public class RenderSupport
    {
        public static BlendStatesManager BlendStatesManager { get; } = new BlendStatesManager();
    }
}
