// Stand-in written from the program's callers: BRITEVEX.Machines.Analytics.FamilyAnalytics.MyDearPuppyStickyWildFeatureSet is used here but not held by this program.

namespace BRITEVEX.Machines.Analytics.FamilyAnalytics
{
    public partial class MyDearPuppyStickyWildFeatureSet : global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureSetBaseCore
    {
    }
}
