// A tutorial step view whose nodes stay tappable through the dimming layer.
using Monosyne.Scene.V3.Widgets;

namespace BRITEVEX.Tutorial.Api.Handler.View
{
    public interface IClickableTutorial
    {
        WidgetNode[] ClickableNodes { get; }
    }
}
