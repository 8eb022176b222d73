/*
 * Widget model fixed in its constructor to the machine widget type and the open-scene-nodes click
 * action; it adds no members.
 */
using BRITEVEX.Widgets.API;

namespace BRITEVEX.ClansTournaments.ClansTournamentsMachineWidget.Model
{
    public class ClansTournamentsMachineWidgetInfoModel : WidgetModelBase
    {
        public ClansTournamentsMachineWidgetInfoModel() : base(WidgetType.ClansTournamentsMachineWidget,
            WidgetClickActionType.OpenSceneNodesOnClick)
        {
        }
    }
}
