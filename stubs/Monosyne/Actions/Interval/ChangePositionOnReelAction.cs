// Stand-in written from the program's callers: Monosyne.Actions.Interval.ChangePositionOnReelAction is used here but not held by this program.

namespace Monosyne.Actions.Interval
{
    public partial class ChangePositionOnReelAction : global::Monosyne.Actions.Interval.AbstractIntervalAction
    {
        public ChangePositionOnReelAction() { }
        public ChangePositionOnReelAction(global::BRITEVEX.Machines.Slots.Games.Common.SlotState.Dto.PositionOnReelsEngineDto positionOnReelsDto, global::BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons.ReelLinePositionIconInfo itemInfo, global::System.Func<dynamic> arg2) { }
        public ChangePositionOnReelAction(global::BRITEVEX.Machines.Slots.Games.Common.SlotState.Dto.PositionOnReelsEngineDto posInfo, dynamic reelIndex, global::System.Func<dynamic> lineIndex, global::System.Func<dynamic> arg3) { }
        public ChangePositionOnReelAction(global::BRITEVEX.Machines.Slots.Games.Common.SlotState.Dto.PositionOnReelsEngineDto engine, int reelIndex, int lineIndex, global::System.Func<dynamic> arg3, bool arg4) { }
    }
}
