// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Implementations.JackpotIndicationFeatureSet is used here but not held by this program. Its id is the one its callers find it by (the builder finds its sets by id).

namespace BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Implementations
{
    public partial class JackpotIndicationFeatureSet : global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureSetBaseCore
    {
        public override string Id => global::BRITEVEX.Machines.Slots.Games.Common.CommonConstants.JackpotIndicationFeatureId;
        public JackpotIndicationFeatureSet() { }
        public JackpotIndicationFeatureSet(int arg0, dynamic jackpotIds) { }
        public JackpotIndicationFeatureSet(int jackpotLineIndicationTimeSec, dynamic jackpotIds, string indicatorsNamePattern) { }
    }
}
