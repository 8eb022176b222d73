// Stand-in for the reel engine's icon index (ReelsEngine.BaseGame.IconIndex): a cell of the reels (reel, row) with the icon
// drawn there and whether that icon is to be animated.
namespace ReelsEngine.BaseGame
{
    public partial class IconIndex
    {
        public IconIndex() { }

        public IconIndex(int reelIndex, int lineIndex, int viewIndex)
        {
            Reel = reelIndex;
            Line = lineIndex;
            DrawableIndex = viewIndex;
        }

        public IconIndex(int reelId, int rowId, int iconId, bool isAnimated) : this(reelId, rowId, iconId)
        {
            IsAnimated = isAnimated;
        }

        public virtual int DrawableIndex { get; set; }
        public virtual bool IsAnimated { get; set; }
        public virtual int Line { get; set; }
        public virtual int Reel { get; set; }
    }
}
