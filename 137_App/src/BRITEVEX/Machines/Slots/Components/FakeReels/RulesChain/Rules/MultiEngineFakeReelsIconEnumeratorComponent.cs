// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Rules.MultiEngineFakeReelsIconEnumeratorComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Rules
{
    public partial class MultiEngineFakeReelsIconEnumeratorComponent : global::BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineIconEnumeratorComponent
    {
    }
}
