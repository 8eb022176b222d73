// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.MultiEngine.Animations.MultiEngineGameStateMachineComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.MultiEngine.Animations
{
    public partial class MultiEngineGameStateMachineComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
    }
}
