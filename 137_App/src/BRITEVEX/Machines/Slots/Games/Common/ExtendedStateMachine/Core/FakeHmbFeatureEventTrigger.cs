// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Core.FakeHmbFeatureEventTrigger is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Core
{
    public partial class FakeHmbFeatureEventTrigger
    {
    }
}
