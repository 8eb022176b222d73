// Stand-in written from the program's callers: ReelsEngine.BaseGame.ActionPlans.Line is used here but not held by this program.

namespace ReelsEngine.BaseGame.ActionPlans
{
    public partial class Line
    {
        public static dynamic AddLinesToDraw(global::BRITEVEX.ReelsEngine.IReelsLinesObject arg0, dynamic linesBatch) => default;
        public static dynamic Blink(dynamic arg0, float blinkDuration, int blinkIterations) => default;
        public static dynamic ClearLines(global::BRITEVEX.ReelsEngine.IReelsLinesObject arg0) => default;
        public static dynamic EndBlink(dynamic lineRenderObject, dynamic blinkDuration) => default;
        public static global::Monosyne.Actions.Interval.AbstractIntervalAction StartAnimationOnIcon(global::ReelsEngine.ReelEngine engine, int reelId, int rowId, string animationName) => default;
        public static global::Monosyne.Actions.Interval.AbstractIntervalAction StartLineAnimations(global::ReelsEngine.ReelEngine engine, global::BRITEVEX.ReelsEngine.IReelsLinesObject lineRenderer, global::BRITEVEX.ReelsEngine.AnimationLinesData animationData, string animationName, float blinkDuration, int blinkIterations, global::BRITEVEX.ReelsEngine.WildIcons wildIcons, global::ReelsEngine.IWildEnumerator wildEnumerator, global::System.Collections.Generic.List<global::System.Collections.Generic.List<int>> viewReels, global::ReelsEngine.IReelAnimationActivator wildActivator) => default;
        public static global::Monosyne.Actions.Interval.AbstractIntervalAction StopAnimationOnIcon(global::ReelsEngine.ReelEngine engine, int reelId, int rowId, string animationName) => default;
    }
}
