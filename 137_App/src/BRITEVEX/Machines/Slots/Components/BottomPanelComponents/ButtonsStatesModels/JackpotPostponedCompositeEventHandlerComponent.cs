// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.BottomPanelComponents.ButtonsStatesModels.JackpotPostponedCompositeEventHandlerComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.BottomPanelComponents.ButtonsStatesModels
{
    public partial class JackpotPostponedCompositeEventHandlerComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
    }
}
