// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Anticipation.CashSlotMegaWinPopupComponent is used here but not held by this program.
// Machines 469, 480 and 504 put it in the mega win popup's place, so it is of that kind (ShouldNotShowOnLastRespin is the base's).

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Anticipation
{
    public partial class CashSlotMegaWinPopupComponent : global::BRITEVEX.Machines.Slots.Components.PopupsComponents.LobbyPopups.MegaWinPopupComponent
    {
        public CashSlotMegaWinPopupComponent(global::BRITEVEX.AutofacExtensions.Factories.ControllerFactory controllerFactory, global::BRITEVEX.CommonViews.Overlays.InvisibleOverlayFactory loadingOverlayFactory, global::EventBus.IEventBusService eventBusService = null)
            : base(controllerFactory, loadingOverlayFactory, eventBusService) { }
        public bool UseAccumulatedWinAmount { get; set; }
    }
}
