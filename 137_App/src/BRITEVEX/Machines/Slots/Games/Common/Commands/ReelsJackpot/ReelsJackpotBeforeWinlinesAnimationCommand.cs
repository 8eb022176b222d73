// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Commands.ReelsJackpot.ReelsJackpotBeforeWinlinesAnimationCommand is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Commands.ReelsJackpot
{
    public partial class ReelsJackpotBeforeWinlinesAnimationCommand
    {
        public ReelsJackpotBeforeWinlinesAnimationCommand() { }
        public ReelsJackpotBeforeWinlinesAnimationCommand(global::BRITEVEX.SlotEventDispatcher.ISlotEventDispatcher slotEventDispatcher, dynamic featuresEventDto, global::BRITEVEX.Machines.Slots.Games.Common.Commands.BottomPanel.EnableBottomPanelCommand arg2, global::BRITEVEX.Machines.Slots.Components.Infra.SlotStateProvider slotState) { }
    }
}
