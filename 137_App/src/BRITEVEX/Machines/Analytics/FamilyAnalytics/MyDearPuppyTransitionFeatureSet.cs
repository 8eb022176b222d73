// Stand-in written from the program's callers: BRITEVEX.Machines.Analytics.FamilyAnalytics.MyDearPuppyTransitionFeatureSet is used here but not held by this program.

namespace BRITEVEX.Machines.Analytics.FamilyAnalytics
{
    public partial class MyDearPuppyTransitionFeatureSet : global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureSetBaseCore
    {
    }
}
