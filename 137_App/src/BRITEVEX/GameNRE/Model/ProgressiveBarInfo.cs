// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.ProgressiveBarInfo is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial class ProgressiveBarInfo
    {
        public ProgressiveBarInfo() { }
        public ProgressiveBarInfo(int lastCollectingItemInfo, int collectingItemInfo, int collectingItemInfoSize, bool needToShowFx) { }
    }
}
