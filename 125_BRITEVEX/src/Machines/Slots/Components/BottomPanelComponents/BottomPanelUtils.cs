/*
 * Raises the aggregator's bottom-panel and cheat-area events in pairs, so the two are disabled or
 * enabled together. It does so either at once or as a FuncIntervalAction that can be queued in an
 * action sequence and fires when it runs.
 */
using EventBus;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using BRITEVEX.Contracts.InternalBalance;

namespace BRITEVEX.Machines.Slots.Components.BottomPanelComponents
{
    internal static class BottomPanelUtils
    {
        public static AbstractIntervalAction BuildDisableBottomPanelAction(
            MachinesEventAggregator aggregator)
        { 
            // The lambda captures the aggregator; the events are raised when the action executes,
            // not when it is built.
            return new FuncIntervalAction(() => DisableBottomPanel(aggregator), false); 
        }

        public static AbstractIntervalAction BuildEnableBottomPanelAction(
            MachinesEventAggregator aggregator)
        {
            return new FuncIntervalAction(() => EnableBottomPanel(aggregator), false);
        }
        
        public static void DisableBottomPanel(MachinesEventAggregator aggregator)
        {
            aggregator.DisableBottomPanel.Raise();
            aggregator.DisableCheatArea.Raise();
        }

        public static void EnableBottomPanel(MachinesEventAggregator aggregator)
        {
            aggregator.EnableBottomPanel.Raise();
            aggregator.EnableChaetArea.Raise();
        }
    }
}
