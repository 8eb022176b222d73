// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineXInRowPopupComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.MultiEngine
{
    public partial class MultiEngineXInRowPopupComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
        public MultiEngineXInRowPopupComponent() { }
        protected virtual global::BRITEVEX.InGameNotifications.API.Contracts.Repository.PopupIconInfo GetCorrectIconId(global::BRITEVEX.Machines.Networking.Infos.CombinationInfo[] winLines, global::BRITEVEX.Machines.Networking.Model.SpinResponseEx response) => default;
        public virtual global::System.Threading.Tasks.Task HandleEvent(global::BRITEVEX.Machines.Networking.Model.SpinResponseEx current, global::BRITEVEX.Machines.Networking.Model.SpinResponseEx previous) => default;
        public MultiEngineXInRowPopupComponent(global::SF.Common.View.UIFactory uiFactory, global::SF.Common.View.IOverlayFactory loadingOverlayFactory, global::BRITEVEX.AutofacExtensions.Factories.CommandFactory commandFactory, global::BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineReelConfigComponent configComponent, global::BRITEVEX.Segmentation.API.IFeatureProvider featureProvider, global::BRITEVEX.InGameNotifications.API.Contracts.Repository.IInGameNotificationsRepositoryProducer inGameNotificationsRepository, global::BRITEVEX.EventBusExtensions.Commands.GenericCommandProxy commandProxy) { }
        public virtual global::System.Collections.Generic.Dictionary<int, int> ReplaceIconsIdMap { get; set; }
        public virtual bool ShowDuringFreeSpins { get; set; }
        public virtual bool ShowOnBigWins { get; set; }
        public int[] DontShowForIcons { get; set; }
    }
}
