// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureSetBase is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Abstract
{
    public partial class FeatureSetBase : global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureSetBaseCore
    {
        public virtual dynamic BetRangeType { get; set; }
        protected virtual global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureActionSourceBase CreateFeatureActionSource() => default;
        protected virtual global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureDataBuilderBase CreateFeatureDataBuilder() => default;
        protected virtual global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureDetectorBase CreateFeatureDetector() => default;
        protected virtual global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureResourceMonitorBase CreateFeatureResourceMonitor() => default;
        public virtual string Id { get; }
        public virtual bool ShouldWriteLog { get; set; }
    }
}
