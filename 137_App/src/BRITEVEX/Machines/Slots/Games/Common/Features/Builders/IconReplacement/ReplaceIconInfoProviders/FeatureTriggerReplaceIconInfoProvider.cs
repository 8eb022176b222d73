// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.Builders.IconReplacement.ReplaceIconInfoProviders.FeatureTriggerReplaceIconInfoProvider is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Builders.IconReplacement.ReplaceIconInfoProviders
{
    public partial class FeatureTriggerReplaceIconInfoProvider
    {
        public virtual dynamic CollectIconReplacementInfos(global::BRITEVEX.Machines.Networking.Model.SpinResponseEx spinResponse) => default;
        public FeatureTriggerReplaceIconInfoProvider() { }
    }
}
