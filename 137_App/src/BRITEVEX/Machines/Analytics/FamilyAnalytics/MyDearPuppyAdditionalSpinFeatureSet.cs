// Stand-in written from the program's callers: BRITEVEX.Machines.Analytics.FamilyAnalytics.MyDearPuppyAdditionalSpinFeatureSet is used here but not held by this program.

namespace BRITEVEX.Machines.Analytics.FamilyAnalytics
{
    public partial class MyDearPuppyAdditionalSpinFeatureSet : global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureSetBaseCore
    {
    }
}
