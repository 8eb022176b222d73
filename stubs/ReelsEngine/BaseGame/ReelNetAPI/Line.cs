// Stand-in written from the program's callers: ReelsEngine.BaseGame.ReelNetAPI.Line is used here but not held by this program.

namespace ReelsEngine.BaseGame.ReelNetAPI
{
    public partial class Line
    {
        public virtual int[] IconsIndexes { get; set; }
        public virtual dynamic IsBonus { get; set; }
        public virtual bool IsScatter { get; set; }
        public virtual int LineIndex { get; set; }
        public virtual dynamic WinAmount { get; set; }
        public virtual dynamic WinMultiplier { get; set; }
    }
}
