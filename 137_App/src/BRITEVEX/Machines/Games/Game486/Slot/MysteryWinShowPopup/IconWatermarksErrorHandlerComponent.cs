// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game486.Slot.MysteryWinShowPopup.IconWatermarksErrorHandlerComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game486.Slot.MysteryWinShowPopup
{
    public partial class IconWatermarksErrorHandlerComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
    }
}
