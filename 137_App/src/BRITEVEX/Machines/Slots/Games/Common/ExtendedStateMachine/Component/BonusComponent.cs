// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Component.BonusComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Component
{
    public partial class BonusComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
    }
}
