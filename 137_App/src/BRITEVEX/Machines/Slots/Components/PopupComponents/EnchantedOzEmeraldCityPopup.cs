// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.PopupComponents.EnchantedOzEmeraldCityPopup is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.PopupComponents
{
    public partial class EnchantedOzEmeraldCityPopup
    {
    }
}
