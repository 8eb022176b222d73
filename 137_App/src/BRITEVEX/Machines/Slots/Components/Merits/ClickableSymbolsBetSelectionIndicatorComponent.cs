// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.Merits.ClickableSymbolsBetSelectionIndicatorComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.Merits
{
    public partial class ClickableSymbolsBetSelectionIndicatorComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
    }
}
