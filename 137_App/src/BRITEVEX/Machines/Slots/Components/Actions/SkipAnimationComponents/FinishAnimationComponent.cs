// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.Actions.SkipAnimationComponents.FinishAnimationComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.Actions.SkipAnimationComponents
{
    public partial class FinishAnimationComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
    }
}
