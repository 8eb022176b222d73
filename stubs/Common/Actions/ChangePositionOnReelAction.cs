// Stand-in written from the program's callers: Common.Actions.ChangePositionOnReelAction is used here but not held by this program.

namespace Common.Actions
{
    public partial class ChangePositionOnReelAction
    {
        public ChangePositionOnReelAction() { }
        public ChangePositionOnReelAction(global::BRITEVEX.Machines.Slots.Games.Common.SlotState.Dto.PositionOnReelsEngineDto positionOnReelsEngineDto, int reelIndex, int lineIndex, global::System.Func<dynamic> arg3, bool arg4) { }
    }
}
