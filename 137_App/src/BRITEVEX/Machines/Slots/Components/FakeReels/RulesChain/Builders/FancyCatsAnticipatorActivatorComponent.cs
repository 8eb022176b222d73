// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Builders.FancyCatsAnticipatorActivatorComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Builders
{
    public partial class FancyCatsAnticipatorActivatorComponent : global::BRITEVEX.Machines.Slots.Components.AnticipatorActivatorComponent
    {
    }
}
