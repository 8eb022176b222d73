// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game434.Slot.BottomPanel.HeroOfOlympusClashBattleFeatureSet is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game434.Slot.BottomPanel
{
    public partial class HeroOfOlympusClashBattleFeatureSet : global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureSetBase
    {
        public HeroOfOlympusClashBattleFeatureSet() { }
        public HeroOfOlympusClashBattleFeatureSet(dynamic arg0, dynamic arg1) { }
    }
}
