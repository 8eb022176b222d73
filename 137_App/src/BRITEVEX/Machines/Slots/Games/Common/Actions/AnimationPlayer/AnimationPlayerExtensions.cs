// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Actions.AnimationPlayer.AnimationPlayerExtensions is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Actions.AnimationPlayer
{
    public static partial class AnimationPlayerExtensions
    {
        public static dynamic ExtractSubViewReels(this global::BRITEVEX.Machines.Games.Game480.Slot.MultiEngine.CashSquadReelEngineComponent self, dynamic currentModeId, dynamic viewReels) => default;
        public static global::Monosyne.Actions.Interval.AbstractIntervalAction GetMoveAction(this global::Monosyne.Scene.V3.ControlNode self, global::Monosyne.Scene.V3.AbstractNode arg0, dynamic duration) => default;
    }
}
