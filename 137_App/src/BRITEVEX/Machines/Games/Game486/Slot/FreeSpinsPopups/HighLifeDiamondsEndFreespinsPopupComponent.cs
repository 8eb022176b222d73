// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game486.Slot.FreeSpinsPopups.HighLifeDiamondsEndFreespinsPopupComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game486.Slot.FreeSpinsPopups
{
    public partial class HighLifeDiamondsEndFreespinsPopupComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
        public global::BRITEVEX.TextValueFormatter.Implementation.Container.RangeFormatContainer Formatter { get; set; }
        public HighLifeDiamondsEndFreespinsPopupComponent() { }
        protected virtual global::BRITEVEX.Machines.UI.Popups.PartitionedEndFreespinsPopup GetWinFreeSpinsPopup() => default;
        public HighLifeDiamondsEndFreespinsPopupComponent(global::BRITEVEX.Machines.Slots.Components.PopupsComponents.EndFreespinsWithCoinsSharePopupComponentHolder componentHolder) { }
        public virtual string WinPopupPath { get; set; }
    }
}
