// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game486.Slot.FreeSpinsPopups.HighLifeDiamondsEndFreespinsPopupComponent is used here but not held by this program.
// Machine 516 puts its subclass in the end free-spins popup's place, so it is of that kind (an end popup with coins share, by the holder it takes).

namespace BRITEVEX.Machines.Games.Game486.Slot.FreeSpinsPopups
{
    public partial class HighLifeDiamondsEndFreespinsPopupComponent : global::BRITEVEX.Machines.Slots.Components.PopupsComponents.EndFreespinsWithCoinsSharePopupComponent
    {
        public global::BRITEVEX.TextValueFormatter.Implementation.Container.RangeFormatContainer Formatter { get; set; }
        protected virtual global::BRITEVEX.Machines.UI.Popups.PartitionedEndFreespinsPopup GetWinFreeSpinsPopup() => default;
        public HighLifeDiamondsEndFreespinsPopupComponent(global::BRITEVEX.Machines.Slots.Components.PopupsComponents.EndFreespinsWithCoinsSharePopupComponentHolder componentHolder) : base(componentHolder) { }
        public virtual string WinPopupPath { get; set; }
    }
}
