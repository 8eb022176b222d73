// Stand-in written from the program's callers: ReelsEngine.DefaultIconEnumerator is used here but not held by this program.

namespace ReelsEngine
{
    public partial class DefaultIconEnumerator : global::ReelsEngine.IIconEnumerator
    {
        public DefaultIconEnumerator() { }
        public DefaultIconEnumerator(int slotColumns, int slotRows) { }
        public virtual int GetNext(int reelIndex, uint enumerationIndex) => default;
        public virtual dynamic _mappedWinIndex { get; set; }
    }
}
