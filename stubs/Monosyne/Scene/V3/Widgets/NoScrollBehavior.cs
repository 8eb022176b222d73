// Stand-in for the Monosyne engine's table that the player does not scroll (Monosyne.Scene.V3.Widgets.NoScrollBehavior).
namespace Monosyne.Scene.V3.Widgets
{
    public class NoScrollBehavior : Monosyne.Scene.ScrollBehavior
    {
    }
}
