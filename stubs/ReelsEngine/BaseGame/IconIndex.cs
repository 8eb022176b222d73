// Stand-in written from the program's callers: ReelsEngine.BaseGame.IconIndex is used here but not held by this program.

namespace ReelsEngine.BaseGame
{
    public partial class IconIndex
    {
        public IconIndex() { }
        public virtual int DrawableIndex { get; set; }
        public IconIndex(int reelIndex, int lineIndex, int viewIndex) { }
        public IconIndex(int reelId, int rowId, int iconId, bool arg3) { }
        public virtual bool IsAnimated { get; set; }
        public virtual int Line { get; set; }
        public virtual int Reel { get; set; }
    }
}
