// Stand-in written from the program's callers: BRITEVEX.ReelsEngine.Sequence is used here but not held by this program.

namespace BRITEVEX.ReelsEngine
{
    public partial class Sequence
    {
        public Sequence() { }
        public virtual global::Monosyne.Actions.Interval.AbstractIntervalAction AsInterval() => default;
        public Sequence(global::System.Collections.Generic.List<global::Monosyne.Actions.Interval.AbstractIntervalAction> sequence) { }
    }
}
