// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Actions.ChangeReelIconVisibilityAction is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Actions
{
    public partial class ChangeReelIconVisibilityAction : global::Monosyne.Actions.Interval.AbstractIntervalAction
    {
        public ChangeReelIconVisibilityAction() { }
        public ChangeReelIconVisibilityAction(global::ReelsEngine.ReelEngine reelEngine, int reelIndex, int lineIndex, bool show) { }
        public ChangeReelIconVisibilityAction(global::ReelsEngine.ReelEngine arg0, int reelIndex, int lineIndex, bool isVisible, bool isVisibel) { }
    }
}
