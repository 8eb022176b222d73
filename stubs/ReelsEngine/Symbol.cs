// Stand-in for the reel engine's ReelsEngine.Symbol: a tall icon of a machine's reels, its icon index, the cells it covers on a reel
// (iconsInRowCount, its Height), how many of its rows show at once, and the one reel it stands on (-1: any reel). Its complex
// index (the id the answers give the tall icon) is its index unless set (ours: no caller shows another rule; the watermark
// detectors map each machine's complex indexes to indexes one to one).

namespace ReelsEngine
{
    public partial class Symbol
    {
        public Symbol() { }

        public Symbol(int index, int iconsInRowCount, int maxRowsShown, int specificReel = -1)
        {
            Index = index;
            ComplexIndex = index;
            Height = iconsInRowCount;
            MaxRowsShown = maxRowsShown;
            SpecificReel = specificReel;
        }

        public virtual int ComplexIndex { get; set; }
        public virtual int Height { get; set; }
        public virtual int Index { get; set; }
        public virtual int MaxRowsShown { get; set; }
        public virtual int SpecificReel { get; set; }
    }
}
