/*
 * Gives access to the control node that holds the indicator scene.
 */
using Monosyne.Scene.V3;

namespace BRITEVEX.Machines.UI.Panels.BottomPanelItems
{
    /// <summary>
    /// Индикатор фриспинов
    /// </summary>
    public interface IFreespinIndicator
    {
        ControlNode IndicatorScene { get; }
    }
}
