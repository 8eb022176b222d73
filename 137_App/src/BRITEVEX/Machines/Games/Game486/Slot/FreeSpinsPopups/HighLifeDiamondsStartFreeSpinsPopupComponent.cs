// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game486.Slot.FreeSpinsPopups.HighLifeDiamondsStartFreeSpinsPopupComponent is used here but not held by this program.
// Machine 516 puts its subclass in the default start free-spins popup's place, so it is of that kind (BeginFreeSpins is the base's).

namespace BRITEVEX.Machines.Games.Game486.Slot.FreeSpinsPopups
{
    public partial class HighLifeDiamondsStartFreeSpinsPopupComponent : global::BRITEVEX.Machines.Slots.Components.PopupsComponents.DefaultStartFreespinPopupComponent
    {
        public bool WithMultiplierText { get; set; }
        protected string PopupMultiplierTextPattern { get; private set; }
        public void SetPopupMultiplierTextPattern(string popupMultiplierTextPattern) => PopupMultiplierTextPattern = popupMultiplierTextPattern;
        protected string RetriggerPopupPath { get; private set; }
        protected string SuperRetriggerPopupPath { get; private set; }
        public void SetRetriggerPopupsPath(string retriggerPopupPath, string superRetriggerPopupPath) { RetriggerPopupPath = retriggerPopupPath; SuperRetriggerPopupPath = superRetriggerPopupPath; }
        protected virtual string GetPopupPathByModeId(int modeId, bool isBonus) => default;
        public HighLifeDiamondsStartFreeSpinsPopupComponent(global::SF.Common.View.IOverlayFactory loadingOverlayFactory) : base(loadingOverlayFactory) { }
        protected virtual void SetMultiplierText(global::BRITEVEX.Machines.UI.Popups.PartitionedStartFreespinsPopup popup) { }
    }
}
