// Stand-in written from the program's callers: Monosyne.Actions.Interval.ChangeReelIconDrawIdAction is used here but not held by this program.

namespace Monosyne.Actions.Interval
{
    public partial class ChangeReelIconDrawIdAction : global::Monosyne.Actions.Interval.AbstractIntervalAction
    {
        public ChangeReelIconDrawIdAction() { }
        public ChangeReelIconDrawIdAction(global::ReelsEngine.ReelEngine arg0, int targetReplaceIconId, int position) { }
        public ChangeReelIconDrawIdAction(global::ReelsEngine.ReelEngine reelEngine, int extraFreeSpins, int reelIndex, dynamic lineIndex) { }
        public ChangeReelIconDrawIdAction(global::ReelsEngine.ReelEngine reelEngine, int toIcon, int item1, int item2, bool flipAnimaionState) { }
    }
}
