// Written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureSetBase is used here but not held by this program.
// The feature set whose subclasses make their action source and resource monitor in the derived kinds
// (FeatureActionSourceBase, FeatureResourceMonitorBase); the core builds and initializes every part.

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Abstract
{
    public partial class FeatureSetBase : global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureSetBaseCore
    {
        public virtual dynamic BetRangeType { get; set; }
        protected virtual FeatureActionSourceBase CreateFeatureActionSource() => null;
        protected virtual FeatureResourceMonitorBase CreateFeatureResourceMonitor() => null;
        protected sealed override FeatureActionSourceBaseCore CreateFeatureActionSourceBase() => CreateFeatureActionSource();
        protected sealed override global::BRITEVEX.Machines.Slots.Games.Common.ResourceManagement_new.FeatureResourceMonitorBaseCore CreateFeatureResourceMonitorBase() => CreateFeatureResourceMonitor();
    }
}
