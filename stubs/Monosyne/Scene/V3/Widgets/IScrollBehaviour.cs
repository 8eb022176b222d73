// Stand-in for the Monosyne engine's scroll behaviour (Monosyne.Scene.V3.Widgets.IScrollBehaviour): how a table
// scrolls (there is no scrolling here).
namespace Monosyne.Scene.V3.Widgets
{
    public interface IScrollBehaviour
    {
    }
}
