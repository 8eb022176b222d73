/*
 * Supplies the base widget model with the CasinoGuard widget type and the OpenChallengeInfoScreen
 * click action.
 */
using BRITEVEX.Widgets.API;

namespace BRITEVEX.CasinoGuard.Widget.Model
{
    public class CasinoGuardWidgetModel : WidgetModelBase
    {
        public CasinoGuardWidgetModel() : base(WidgetType.CasinoGuard, WidgetClickActionType.OpenChallengeInfoScreen)
        {
            
        }
    }
}
