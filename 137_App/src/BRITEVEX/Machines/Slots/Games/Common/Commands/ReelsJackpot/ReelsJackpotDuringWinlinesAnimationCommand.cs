// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Commands.ReelsJackpot.ReelsJackpotDuringWinlinesAnimationCommand is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Commands.ReelsJackpot
{
    public partial class ReelsJackpotDuringWinlinesAnimationCommand
    {
        public ReelsJackpotDuringWinlinesAnimationCommand() { }
        public ReelsJackpotDuringWinlinesAnimationCommand(dynamic currentResponse, global::BRITEVEX.SlotEventDispatcher.ISlotEventDispatcher slotEventDispatcher, dynamic featuresEventDto, global::BRITEVEX.Machines.Slots.Components.Infra.SlotStateProvider slotState) { }
    }
}
