/*
 * Raises the enable event for the bottom panel, then the one for the cheat area. The `?.` operator
 * skips any event source passed as null.
 */
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;
using Core.Events;

namespace BRITEVEX.Machines.Slots.Games.Common.Commands.BottomPanel
{
    public class EnableBottomPanelCommand : ICommand
    {
        private readonly EventSource _enableBottomPanel;
        private readonly EventSource _enableCheatArea;

        public EnableBottomPanelCommand(EventSource enableBottomPanel = null,
            EventSource enableCheatArea = null)
        {
            _enableBottomPanel = enableBottomPanel;
            _enableCheatArea = enableCheatArea;
        }

        public void Execute()
        {
            _enableBottomPanel?.Raise();
            _enableCheatArea?.Raise();
        }
    }
}
