// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineXInRowPopupComponent is used here but not held by this program.
// The multi-engine machines (428, 429, 434, 438, ..., 13522) put it in the N-in-row popup's place and alias it as the X-in-row
// popup, so it is of that kind (the popup's flags and its event handling are the base's). Its icon is the replaced one where
// ReplaceIconsIdMap maps it (510 fills the map before the base lookup "so the popup shows the replaced icon").

namespace BRITEVEX.Machines.Slots.Components.MultiEngine
{
    public partial class MultiEngineXInRowPopupComponent : global::BRITEVEX.Machines.Slots.Components.PopupsComponents.LobbyPopups.XInRowPopupComponent
    {
        protected override PopupIconInfo GetCorrectIconId(global::BRITEVEX.Machines.Networking.Infos.CombinationInfo[] winLines, global::BRITEVEX.Machines.Networking.Model.SpinResponseEx response)
        {
            var info = base.GetCorrectIconId(winLines, response);
            if (info.Index >= 0 && ReplaceIconsIdMap != null && ReplaceIconsIdMap.TryGetValue(info.Index, out var replaced))
                info.Index = replaced;
            return info;
        }
        public MultiEngineXInRowPopupComponent(global::SF.Common.View.UIFactory uiFactory, global::SF.Common.View.IOverlayFactory loadingOverlayFactory, global::BRITEVEX.AutofacExtensions.Factories.CommandFactory commandFactory, global::BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineReelConfigComponent configComponent, global::BRITEVEX.Segmentation.API.IFeatureProvider featureProvider, global::BRITEVEX.InGameNotifications.API.Contracts.Repository.IInGameNotificationsRepositoryProducer inGameNotificationsRepository, global::BRITEVEX.EventBusExtensions.Commands.GenericCommandProxy commandProxy)
            : base(uiFactory, loadingOverlayFactory, commandFactory, featureProvider, inGameNotificationsRepository, commandProxy) { }
        public virtual global::System.Collections.Generic.Dictionary<int, int> ReplaceIconsIdMap { get; set; }
    }
}
