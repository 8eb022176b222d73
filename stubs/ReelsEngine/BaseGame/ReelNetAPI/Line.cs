// Stand-in for the reel engine's win line (ReelsEngine.BaseGame.ReelNetAPI.Line), as the spin response providers fill it from
// the server's win lines: the line, the icons on it (linear indexes), its win and multiplier, bonus and scatter.

namespace ReelsEngine.BaseGame.ReelNetAPI
{
    public partial class Line
    {
        public virtual global::System.Collections.Generic.List<int> IconsIndexes { get; set; }
        public virtual bool IsBonus { get; set; }
        public virtual bool IsScatter { get; set; }
        public virtual int LineIndex { get; set; }
        public virtual double WinAmount { get; set; }
        public virtual double WinMultiplier { get; set; }
    }
}
