// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.ProgressiveMeter.ProgressiveBarFeatureDto is used here but not held by this program.
// A progressive bar's step (as machine 444's data builder makes it): the item it collects and the bar's state, which its
// action builders read.
using BRITEVEX.GameNRE.Model;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.ProgressiveMeter
{
    public partial class ProgressiveBarFeatureDto
    {
        public ProgressiveBarFeatureDto() { }
        public virtual ProgressiveBarInfo CollectingInfo { get; set; }
        public virtual int CollectingItemId { get; set; }

        public ProgressiveBarFeatureDto(int progressiveBarId, int barIndex, ProgressiveBarInfo currentBarInfo, ProgressiveBarInfo oldBarInfo)
        {
            CollectingItemId = progressiveBarId;
            CollectingInfo = currentBarInfo;
        }
        public ProgressiveBarFeatureDto(int collectingItemId, int spinsId, dynamic arg2, dynamic arg3, bool needToShowFailPersonage) { }
    }
}
