// Stand-in written from the program's callers: ReelsEngine.BaseGame.AnimationLinesDataItem is used here but not held by this program.

namespace ReelsEngine.BaseGame
{
    public partial class AnimationLinesDataItem
    {
        public virtual global::System.Collections.Generic.IEnumerable<global::ReelsEngine.BaseGame.IconIndex> IconsBatch { get; set; }
        public virtual global::System.Collections.Generic.IEnumerable<global::ReelsEngine.Lines.ColoringLine> LinesBatch { get; set; }
        public virtual dynamic Wilds { get; set; }
    }
}
