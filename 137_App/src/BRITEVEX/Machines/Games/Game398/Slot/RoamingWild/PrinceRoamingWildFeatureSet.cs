// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game398.Slot.RoamingWild.PrinceRoamingWildFeatureSet is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game398.Slot.RoamingWild
{
    public partial class PrinceRoamingWildFeatureSet : global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureSetBaseCore
    {
        public PrinceRoamingWildFeatureSet() { }
        protected virtual global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureActionSourceBase CreateFeatureActionSource() => default;
        protected virtual global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureDataBuilderBase CreateFeatureDataBuilder() => default;
        protected virtual global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureResourceMonitorBase CreateFeatureResourceMonitor() => default;
        public virtual dynamic MovingIconTriggerId { get; set; }
        public PrinceRoamingWildFeatureSet(global::System.Collections.Generic.Dictionary<int, int> roamingWildMultipliersMap, int arg1) { }
        public virtual dynamic WildMultipliersMap { get; set; }
    }
}
