// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Impl.Line is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Impl
{
    public partial class Line
    {
        public static global::Monosyne.Actions.Interval.AbstractIntervalAction AddLinesToDraw(global::BRITEVEX.ReelsEngine.IReelsLinesObject renderer, global::System.Collections.Generic.IEnumerable<global::ReelsEngine.Lines.ColoringLine> linesBatch) => default;
        public static global::Monosyne.Actions.Interval.AbstractIntervalAction Blink(global::BRITEVEX.ReelsEngine.IReelsLinesObject renderer, float blinkDuration, int blinkIterations) => default;
        public static global::Monosyne.Actions.Interval.AbstractIntervalAction ClearLines(global::BRITEVEX.ReelsEngine.IReelsLinesObject renderer) => default;
        public static global::Monosyne.Actions.Interval.AbstractIntervalAction StartAnimationOnIcon(global::ReelsEngine.ReelEngine engine, int reel, int line, string arg3) => default;
        public static dynamic StopAnimationOnIcon(global::ReelsEngine.ReelEngine engine, dynamic reel, dynamic line, string arg3) => default;
    }
}
