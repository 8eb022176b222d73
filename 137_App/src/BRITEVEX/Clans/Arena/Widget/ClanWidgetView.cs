// The clan widget's view in the lobby's widget panel (a placeholder scene; a tap on it is the widget's click).
using Monosyne.Content;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using BRITEVEX.Widgets.API;
using SF.Common.UI;

namespace BRITEVEX.Clans.Arena.Widget
{
    [SceneResource("Clans/Widget/sceneClanWidget.object")]
    public class ClanWidgetView : WidgetViewBase<ClanWidgetModel>
    {
        public ButtonNode _widgetBtn;

        public ClanWidgetView(ContainerNode node, IHierarchicContentManager contentManager) : base(node, contentManager)
        {
            _widgetBtn.Clicked += () => WidgetClicked();
        }
    }
}
