// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.Composite.PostponedCompositeEventHandlerComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.Composite
{
    public partial class PostponedCompositeEventHandlerComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
        public PostponedCompositeEventHandlerComponent() { }
        protected virtual void DisablePanels() { }
        protected virtual void EnablePanels() { }
        public PostponedCompositeEventHandlerComponent(global::BRITEVEX.Machines.Slots.ComponentFactory componentContext, global::BRITEVEX.Machines.MachinesEventAggregator eventAggregator, dynamic game, global::BRITEVEX.Machines.Slots.Components.Composite.PostponedConditionComponent conditionSource) { }
    }
}
