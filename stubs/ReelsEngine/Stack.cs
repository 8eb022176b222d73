// Stand-in for the reel engine's ReelsEngine.Stack: a stacked icon, a Symbol that fills iconsInRowCount cells of a reel with one icon.

namespace ReelsEngine
{
    public class Stack : Symbol
    {
        public Stack() { }

        public Stack(int stackedIconId, int iconsInRowCount, int maxRowsShown) : base(stackedIconId, iconsInRowCount, maxRowsShown) { }
    }
}
