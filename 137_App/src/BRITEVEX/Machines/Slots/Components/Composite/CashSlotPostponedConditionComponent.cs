// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.Composite.CashSlotPostponedConditionComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.Composite
{
    public partial class CashSlotPostponedConditionComponent : global::BRITEVEX.Machines.Slots.Components.Composite.PostponedConditionComponent
    {
        public override bool ShouldHandleCustomEvent(global::Core.Controllers.Infra.Events.IEvent e) => default;
    }
}
