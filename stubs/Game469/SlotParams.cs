// Stand-in written from the program's callers: Game469.SlotParams is used here but not held by this program.

namespace Game469
{
    public partial class SlotParams
    {
        public SlotParams() { }
        public SlotParams(int reelsCount, int linesCount, global::System.Collections.Generic.List<int> supportedIcons, dynamic joinedIcons, dynamic longIcons, global::System.Collections.Generic.List<global::ReelsEngine.Symbol> symbols, bool hasDefaultStateAfterSpin, dynamic expandableWildPositionsEnd, dynamic expandableWildPositionsAnim, int roundBestOut, int chipSpeedSlow, int chipSpeedFast, bool enableReducingSpinTime, bool isShowinigAllPaylines) { }
    }
}
