// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineNInRowPopupComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.MultiEngine
{
    public partial class MultiEngineNInRowPopupComponent : global::BRITEVEX.Machines.Slots.Components.PopupsComponents.LobbyPopups.NInRowPopupComponent
    {
        public MultiEngineNInRowPopupComponent(global::SF.Common.View.UIFactory uiFactory, global::SF.Common.View.IOverlayFactory loadingOverlayFactory, global::BRITEVEX.AutofacExtensions.Factories.CommandFactory commandFactory, global::BRITEVEX.Segmentation.API.IFeatureProvider featureProvider, global::BRITEVEX.InGameNotifications.API.Contracts.Repository.IInGameNotificationsRepositoryProducer inGameNotificationsRepository, global::BRITEVEX.EventBusExtensions.Commands.GenericCommandProxy commandProxy) : base(uiFactory, loadingOverlayFactory, commandFactory, featureProvider, inGameNotificationsRepository, commandProxy) { }
        /// <summary>Stored only: whether the popup is shown during free spins (the machines' sets turn it off).</summary>
        public virtual bool ShowDuringFreeSpins { get; set; } = true;
    }
}
