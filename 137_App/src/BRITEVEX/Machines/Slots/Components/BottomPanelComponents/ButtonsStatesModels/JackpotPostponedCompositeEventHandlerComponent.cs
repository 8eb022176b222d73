// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.BottomPanelComponents.ButtonsStatesModels.JackpotPostponedCompositeEventHandlerComponent is used here but not held by this program.
// Machine 364 puts it in the end-of-spin handler chain's place; a postponed chain by its name, so it is of that kind (internal as its base is).

namespace BRITEVEX.Machines.Slots.Components.BottomPanelComponents.ButtonsStatesModels
{
    internal partial class JackpotPostponedCompositeEventHandlerComponent : global::BRITEVEX.Machines.Slots.Components.Composite.PostponedCompositeEventHandlerComponent
    {
        public JackpotPostponedCompositeEventHandlerComponent(global::BRITEVEX.Machines.Slots.ComponentFactory componentContext, global::BRITEVEX.Machines.MachinesEventAggregator eventAggregator, global::Monosyne.Game game, global::BRITEVEX.Machines.Slots.Components.Composite.PostponedConditionComponent conditionSource)
            : base(componentContext, eventAggregator, game, conditionSource) { }
    }
}
