// Stand-in written from the program's callers: Machines.Slots.Games.Common.Actions.ChangePositionOnReelAction is used here but not held by this program.

namespace Machines.Slots.Games.Common.Actions
{
    public partial class ChangePositionOnReelAction
    {
        public ChangePositionOnReelAction() { }
        public ChangePositionOnReelAction(global::BRITEVEX.Machines.Slots.Games.Common.SlotState.Dto.PositionOnReelsEngineDto positionsOnReels, int reelIndex, int stateIndex, global::System.Func<dynamic> arg3) { }
        public ChangePositionOnReelAction(global::BRITEVEX.Machines.Slots.Games.Common.SlotState.Dto.PositionOnReelsEngineDto arg0, int reelIndex, int lineIndex, global::System.Func<dynamic> arg3, bool arg4) { }
    }
}
