// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.ProgressiveMeter.ProgressiveBarFeatureDto is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Features.ProgressiveMeter
{
    public partial class ProgressiveBarFeatureDto
    {
        public ProgressiveBarFeatureDto() { }
        public virtual dynamic CollectingInfo { get; set; }
        public virtual int CollectingItemId { get; set; }
        public ProgressiveBarFeatureDto(int progressiveBarId, int barIndex, dynamic currentBarInfo, dynamic oldBarInfo) { }
        public ProgressiveBarFeatureDto(int collectingItemId, int spinsId, dynamic arg2, dynamic arg3, bool needToShowFailPersonage) { }
    }
}
