// Stand-in written from the program's callers: ReelsEngine.Symbol is used here but not held by this program.

namespace ReelsEngine
{
    public partial class Symbol
    {
        public Symbol() { }
        public virtual int ComplexIndex { get; set; }
        public virtual dynamic Height { get; set; }
        public virtual int Index { get; set; }
        public Symbol(int arg0, int arg1, int arg2) { }
        public Symbol(int arg0, int iconsInRowCount, int maxRowsShown, int specificReel) { }
    }
}
