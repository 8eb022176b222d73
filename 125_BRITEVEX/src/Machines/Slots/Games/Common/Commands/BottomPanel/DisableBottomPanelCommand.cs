/*
 * Raises the bottom panel event, then the cheat area event. An event source left as null is
 * skipped, so either event can be left out.
 */
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;
using Core.Events;

namespace BRITEVEX.Machines.Slots.Games.Common.Commands.BottomPanel
{
    public class DisableBottomPanelCommand : ICommand
    {
        private readonly EventSource _disableBottomPanel;
        private readonly EventSource _disableCheatArea;

        public DisableBottomPanelCommand(EventSource disableBottomPanel = null,
            EventSource disableCheatArea = null)
        {
            _disableBottomPanel = disableBottomPanel;
            _disableCheatArea = disableCheatArea;
        }

        public void Execute()
        {
            _disableBottomPanel?.Raise();
            _disableCheatArea?.Raise();
        }
    }
}
