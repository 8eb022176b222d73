// Stand-in written from the program's callers: BRITEVEX.Clans.Arena.Widget.ClanWidgetController is used here but not held by this program.

namespace BRITEVEX.Clans.Arena.Widget
{
    public partial class ClanWidgetController
    {
        public virtual void WithData(global::BRITEVEX.Widgets.API.IWidgetRegistrator widgetRegistrator, global::BRITEVEX.Clans.API.Model.ClanStatusModel clanStatusModel) { }
    }
}
