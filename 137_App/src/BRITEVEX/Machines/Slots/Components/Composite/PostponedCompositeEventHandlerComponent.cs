// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.Composite.PostponedCompositeEventHandlerComponent is used here but not held by this program.
// Machines 381 and 493 (and 375's, 381's subclasses) put it in the end-of-spin handler chain's place, so it is of that kind
// (internal as its base is; the panels' enabling and disabling are the base's).

namespace BRITEVEX.Machines.Slots.Components.Composite
{
    internal partial class PostponedCompositeEventHandlerComponent : EndSpinCompositeEventHandlerComponent
    {
        public PostponedCompositeEventHandlerComponent(global::BRITEVEX.Machines.Slots.ComponentFactory componentContext, global::BRITEVEX.Machines.MachinesEventAggregator eventAggregator, global::Monosyne.Game game, global::BRITEVEX.Machines.Slots.Components.Composite.PostponedConditionComponent conditionSource)
            : base(componentContext, eventAggregator, game) { }
    }
}
