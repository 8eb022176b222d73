// Stand-in for the reel engine's win-line animation item (ReelsEngine.BaseGame.AnimationLinesDataItem): the lines, icons and wild reels of one step.

namespace ReelsEngine.BaseGame
{
    public partial class AnimationLinesDataItem
    {
        public virtual global::System.Collections.Generic.List<global::ReelsEngine.BaseGame.IconIndex> IconsBatch { get; set; } = new global::System.Collections.Generic.List<global::ReelsEngine.BaseGame.IconIndex>();
        public virtual global::System.Collections.Generic.List<global::ReelsEngine.Lines.ColoringLine> LinesBatch { get; set; } = new global::System.Collections.Generic.List<global::ReelsEngine.Lines.ColoringLine>();
        public virtual global::System.Collections.Generic.List<int> Wilds { get; set; } = new global::System.Collections.Generic.List<int>();
    }
}
