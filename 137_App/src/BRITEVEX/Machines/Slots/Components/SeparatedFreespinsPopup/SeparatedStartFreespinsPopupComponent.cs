// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.SeparatedFreespinsPopup.SeparatedStartFreespinsPopupComponent is used here but not held by this program.
// The machines put it (and its subclasses: 355's, 364's, the fixed and custom-path ones) in the default start free-spins popup's
// place, so it is of that kind: the free spins' start and the overlay are the base's.

namespace BRITEVEX.Machines.Slots.Components.SeparatedFreespinsPopup
{
    public partial class SeparatedStartFreespinsPopupComponent : global::BRITEVEX.Machines.Slots.Components.PopupsComponents.DefaultStartFreespinPopupComponent
    {
        public virtual int CalculateFreeSpinsQuantity(global::BRITEVEX.Machines.Networking.Model.SpinResponseEx current, global::BRITEVEX.Machines.Networking.Model.SpinResponseEx previous) => default;
        protected virtual global::SF.Common.UI.PopupV3<global::BRITEVEX.CommonViews.Contracts.SharingPopupResult> CreateStartFreespinsPopup(global::BRITEVEX.Machines.Networking.Model.SpinResponseEx current, global::BRITEVEX.Machines.Networking.Model.SpinResponseEx previous) => default;
        public virtual float FadeCoefficient { get; set; }
        protected virtual global::BRITEVEX.Machines.UI.Popups.PartitionedStartFreespinsPopup GetAddFreespinsPopup() => default;
        protected virtual global::BRITEVEX.Machines.UI.Popups.PartitionedStartFreespinsPopup GetStartFreeSpinsPopup() => default;
        public virtual bool IsAdditionalFreespins(global::BRITEVEX.Machines.Networking.Model.SpinResponseEx current, global::BRITEVEX.Machines.Networking.Model.SpinResponseEx previous) => default;
        /// <summary>The overlay shown while a popup loads is the base's (the subclasses show their popups through it).</summary>
        public SeparatedStartFreespinsPopupComponent(global::SF.Common.View.IOverlayFactory loadingOverlayFactory) : base(loadingOverlayFactory)
        {
        }

        /// <summary>Whether the welcome popup goes before the free spins (411 turns it off); stored only: nothing here reads it.</summary>
        public bool NeedShowWelcomePopup { get; set; } = true;
    }
}
