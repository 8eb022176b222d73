// The clan widget's model in the lobby's widget panel (WidgetType.FeatureClans): the player's clan.
using BRITEVEX.Clans.API.Model;
using BRITEVEX.Widgets.API;

namespace BRITEVEX.Clans.Arena.Widget
{
    public class ClanWidgetModel : WidgetModelBase
    {
        public ClanWidgetModel(ClanStatusModel clanStatus) : base(WidgetType.FeatureClans)
        {
            ClanStatus = clanStatus;
        }

        public ClanStatusModel ClanStatus { get; }
    }
}
