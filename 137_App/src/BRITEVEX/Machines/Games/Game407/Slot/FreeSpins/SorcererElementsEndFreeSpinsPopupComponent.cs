// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game407.Slot.FreeSpins.SorcererElementsEndFreeSpinsPopupComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game407.Slot.FreeSpins
{
    public partial class SorcererElementsEndFreeSpinsPopupComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
        public SorcererElementsEndFreeSpinsPopupComponent() { }
        protected virtual global::BRITEVEX.Machines.UI.Popups.PartitionedEndFreespinsPopup GetWinFreeSpinsPopup() => default;
        public SorcererElementsEndFreeSpinsPopupComponent(global::BRITEVEX.Machines.Slots.Components.PopupsComponents.EndFreespinsWithCoinsSharePopupComponentHolder componentHolder) { }
    }
}
