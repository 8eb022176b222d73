// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.Composite.PostponedCompositePanelessEventHandlerComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.Composite
{
    internal partial class PostponedCompositePanelessEventHandlerComponent : global::BRITEVEX.Machines.Slots.Components.Composite.EndSpinCompositeEventHandlerComponent
    {
        public PostponedCompositePanelessEventHandlerComponent(global::BRITEVEX.Machines.Slots.ComponentFactory componentContext, global::BRITEVEX.Machines.MachinesEventAggregator eventAggregator, global::Monosyne.Game game) : base(componentContext, eventAggregator, game) { }
    }
}
