// Stand-in written from the program's callers: BRITEVEX.Machines.Analytics.FamilyAnalytics.MyDearPuppyReelWinLinesFeatureSet is used here but not held by this program.

namespace BRITEVEX.Machines.Analytics.FamilyAnalytics
{
    public partial class MyDearPuppyReelWinLinesFeatureSet : global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureSetBaseCore
    {
        public MyDearPuppyReelWinLinesFeatureSet() { }
        public MyDearPuppyReelWinLinesFeatureSet(dynamic winLinesMapping, dynamic arg1, dynamic arg2, int arg3, dynamic arg4, dynamic arg5, bool arg6) { }
    }
}
