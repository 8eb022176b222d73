// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.BottomPanelComponents.ButtonsStatesModels.RapidFireScatterAnimationComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.BottomPanelComponents.ButtonsStatesModels
{
    public partial class RapidFireScatterAnimationComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
    }
}
