// Stand-in written from the program's callers: AnimationAction.TweenProperties.SegmentationTotalBetChangedEvent is used here but not held by this program.

namespace AnimationAction.TweenProperties
{
    public partial class SegmentationTotalBetChangedEvent
    {
        public static bool TryGetSegmentState(dynamic e, string arg1, out global::AnimationAction.TweenProperties.SegmentationTotalBetChangedState bd) { bd = default; return default; }
    }
}
