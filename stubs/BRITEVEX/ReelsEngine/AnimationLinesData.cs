// Stand-in written from the program's callers: BRITEVEX.ReelsEngine.AnimationLinesData is used here but not held by this program.

namespace BRITEVEX.ReelsEngine
{
    public partial class AnimationLinesData : global::System.Collections.Generic.IEnumerable<global::ReelsEngine.BaseGame.AnimationLinesDataItem>
    {
        public virtual void Add(global::ReelsEngine.BaseGame.AnimationLinesDataItem animationDataItem) { }
        public virtual int Count { get; set; }
        public global::System.Collections.Generic.IEnumerator<global::ReelsEngine.BaseGame.AnimationLinesDataItem> GetEnumerator() => default;
        global::System.Collections.IEnumerator global::System.Collections.IEnumerable.GetEnumerator() => default;
    }
}
