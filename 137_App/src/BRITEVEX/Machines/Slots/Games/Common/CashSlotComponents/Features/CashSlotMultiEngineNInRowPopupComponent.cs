// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Features.CashSlotMultiEngineNInRowPopupComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Features
{
    public partial class CashSlotMultiEngineNInRowPopupComponent : global::BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineNInRowPopupComponent
    {
        /// <summary>
        /// Passes every dependency straight to the multi-engine n-in-row popup base, in the same
        /// order, and keeps none of its own.
        /// </summary>
        public CashSlotMultiEngineNInRowPopupComponent(global::SF.Common.View.UIFactory uiFactory, global::SF.Common.View.IOverlayFactory loadingOverlayFactory, global::BRITEVEX.AutofacExtensions.Factories.CommandFactory commandFactory, global::BRITEVEX.Segmentation.API.IFeatureProvider featureProvider, global::BRITEVEX.InGameNotifications.API.Contracts.Repository.IInGameNotificationsRepositoryProducer inGameNotificationsRepository, global::BRITEVEX.EventBusExtensions.Commands.GenericCommandProxy commandProxy) : base(uiFactory, loadingOverlayFactory, commandFactory, featureProvider, inGameNotificationsRepository, commandProxy) { }
        /// <summary>
        /// The icon ids this popup should not be shown for; nothing in the constructor sets it, so
        /// it stays null until a machine assigns it.
        /// </summary>
        public int[] DontShowForIcons { get; set; }
    }
}
