/*
 * Fits a tooltip node to the IMaxBetTooltip interface. Show sends 'show' to its state machine and
 * ignores the value, and Hide sends 'default'.
 */
using BRITEVEX.Machines.UI.Panels.BottomPanelItems;
using Monosyne.Events;
using Monosyne.Scene.V3;

namespace BRITEVEX.Machines.UI.Panels
{
    public class SkipTooltip : IMaxBetTooltip
    {
        public const string SkipTooltipName = "skip_tooltip";

        private readonly ControlNode _tooltip;

        public SkipTooltip(ControlNode tooltip)
        {
            _tooltip = tooltip;
        }

        public void Show(double value)
        {
            _tooltip.StateMachine.SendEvent(new ParamEvent<string>("show"));
        }

        public void Hide()
        {
            _tooltip.StateMachine.SendEvent(new ParamEvent<string>("default"));
        }
    }
}
