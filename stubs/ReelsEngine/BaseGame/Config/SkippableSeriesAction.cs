// Stand-in written from the program's callers: ReelsEngine.BaseGame.Config.SkippableSeriesAction is used here but not held by this program.

namespace ReelsEngine.BaseGame.Config
{
    public partial class SkippableSeriesAction
    {
        public SkippableSeriesAction() { }
        public SkippableSeriesAction(global::System.Collections.Generic.List<global::Monosyne.Actions.Interval.AbstractIntervalAction> allLineBlinkOneTimeActions) { }
    }
}
