// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.FakeReels.Config.FakeReelsConfig is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.FakeReels.Config
{
    public partial class FakeReelsConfig
    {
        public FakeReelsConfig() { }
        public FakeReelsConfig(dynamic arg0, dynamic config, dynamic arg2, dynamic arg3, global::BRITEVEX.Machines.Slots.Components.FakeReels.Config.RulesConfig.ReelsModeType prevAndNextRule) { }
        public FakeReelsConfig(dynamic arg0, dynamic rulesConfigProvider, dynamic arg2, dynamic arg3, global::BRITEVEX.Machines.Slots.Components.FakeReels.Config.RulesConfig.ReelsModeType availableReelsModeTypes, dynamic arg5) { }
        public FakeReelsConfig(dynamic arg0, global::BRITEVEX.MAAS.Machines.Games.Game526.Slot.FakeReels.LucyCruiseRulesConfigProvider arg1, dynamic arg2, dynamic arg3, global::BRITEVEX.Machines.Slots.Components.FakeReels.Config.RulesConfig.ReelsModeType singleOneFromCenter, global::BRITEVEX.MAAS.Machines.Games.Game528.Icons.PussInShoesIconEnumeratorProvider arg5, dynamic arg6) { }
        public FakeReelsConfig(global::BRITEVEX.Machines.Slots.Components.FakeReels.Config.ReelsConfig.ReelsConfigProvider arg0, global::BRITEVEX.Machines.Slots.Components.FakeReels.Config.RulesConfig.DefaultRulesConfigProvider arg1, global::BRITEVEX.Machines.Slots.Components.FakeReels.Models.Builders.DefaultReelSetBuilder arg2, global::BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Builders.DefaultRulesChainBuilder arg3, global::BRITEVEX.Machines.Slots.Components.FakeReels.Config.RulesConfig.ReelsModeType none, dynamic arg5, dynamic arg6) { }
    }
}
