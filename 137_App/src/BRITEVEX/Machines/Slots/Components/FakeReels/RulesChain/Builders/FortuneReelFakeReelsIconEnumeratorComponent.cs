// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Builders.FortuneReelFakeReelsIconEnumeratorComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Builders
{
    public partial class FortuneReelFakeReelsIconEnumeratorComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
        public global::BRITEVEX.Machines.Slots.Components.FakeReels.Config.IFakeReelsConfig Config { get; set; }
        public bool UseChangeFakeReelsOnResponse { get; set; }
    }
}
