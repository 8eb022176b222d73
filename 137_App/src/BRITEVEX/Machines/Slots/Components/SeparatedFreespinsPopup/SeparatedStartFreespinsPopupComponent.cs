// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.SeparatedFreespinsPopup.SeparatedStartFreespinsPopupComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.SeparatedFreespinsPopup
{
    public partial class SeparatedStartFreespinsPopupComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
        public SeparatedStartFreespinsPopupComponent() { }
        protected virtual bool BeginFreeSpins(global::BRITEVEX.Machines.Networking.Model.SpinResponseEx current, global::BRITEVEX.Machines.Networking.Model.SpinResponseEx previous) => default;
        public virtual int CalculateFreeSpinsQuantity(global::BRITEVEX.Machines.Networking.Model.SpinResponseEx current, global::BRITEVEX.Machines.Networking.Model.SpinResponseEx previous) => default;
        protected virtual global::SF.Common.UI.PopupV3<global::BRITEVEX.CommonViews.Contracts.SharingPopupResult> CreateStartFreespinsPopup(global::BRITEVEX.Machines.Networking.Model.SpinResponseEx current, global::BRITEVEX.Machines.Networking.Model.SpinResponseEx previous) => default;
        public virtual float FadeCoefficient { get; set; }
        protected virtual global::BRITEVEX.Machines.UI.Popups.PartitionedStartFreespinsPopup GetAddFreespinsPopup() => default;
        protected virtual global::BRITEVEX.Machines.UI.Popups.PartitionedStartFreespinsPopup GetStartFreeSpinsPopup() => default;
        public virtual bool IsAdditionalFreespins(global::BRITEVEX.Machines.Networking.Model.SpinResponseEx current, global::BRITEVEX.Machines.Networking.Model.SpinResponseEx previous) => default;
        protected virtual void OnStartFreespins(global::BRITEVEX.Machines.Networking.Model.SpinResponseEx current, global::BRITEVEX.Machines.Networking.Model.SpinResponseEx previous) { }
        public SeparatedStartFreespinsPopupComponent(global::SF.Common.View.IOverlayFactory loadingOverlayFactory)
        {
            _loadingOverlayFactory = loadingOverlayFactory;
        }

        /// <summary>The overlay shown while a popup loads (the subclasses show their popups through it).</summary>
        protected readonly global::SF.Common.View.IOverlayFactory _loadingOverlayFactory;

        /// <summary>Whether the welcome popup goes before the free spins (411 turns it off); stored only: nothing here reads it.</summary>
        public bool NeedShowWelcomePopup { get; set; } = true;
    }
}
