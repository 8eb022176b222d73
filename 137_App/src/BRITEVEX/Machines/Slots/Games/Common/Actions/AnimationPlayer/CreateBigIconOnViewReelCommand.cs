// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Actions.AnimationPlayer.CreateBigIconOnViewReelCommand is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Actions.AnimationPlayer
{
    public partial class CreateBigIconOnViewReelCommand
    {
        public CreateBigIconOnViewReelCommand() { }
        public CreateBigIconOnViewReelCommand(dynamic arg0, dynamic arg1, global::BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.CashSlotBigIconsContext cashSlotsBigIconsContext, bool arg3) { }
    }
}
