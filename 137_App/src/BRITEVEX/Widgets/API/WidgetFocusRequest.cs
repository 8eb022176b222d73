using System;
using System.Threading.Tasks;
using BRITEVEX.Segmentation.API;

namespace BRITEVEX.Widgets.API
{
    /// <summary>
    /// A widget's request to be focused: the work to run while it is, and the panel of the feature it must not cover (none
    /// when a widget names no feature, as 125/CasinoGuard's does).
    /// </summary>
    public delegate void WidgetFocusRequest(Func<Task> focused, GameFeature feature = GameFeature.None);
}
