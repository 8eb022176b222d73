// Stand-in written from the program's callers: Machines.Slots.Components.FakeReels.Config.FakeReelsConfig is used here but not held by this program.

namespace Machines.Slots.Components.FakeReels.Config
{
    public partial class FakeReelsConfig
    {
        public FakeReelsConfig() { }
        public FakeReelsConfig(dynamic reelsConfigProvider, global::BRITEVEX.Machines.Games.Game503.Slot.Icons.GetMeAStoryRulesConfigProvider iconRulesConfigProvider, dynamic fakeReelSetBuilder, dynamic rulesChainBuilder, dynamic reelsMode, dynamic iconEnumeratorProvider, dynamic fakeReelModeTypeSelector) { }
    }
}
