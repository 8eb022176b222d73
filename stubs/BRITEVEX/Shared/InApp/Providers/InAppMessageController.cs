// Stand-in written from the program's callers: BRITEVEX.Shared.InApp.Providers.InAppMessageController is used here but not held by this program.

namespace BRITEVEX.Shared.InApp.Providers
{
    public partial class InAppMessageController
    {
        public InAppMessageController() { }
        public InAppMessageController(dynamic game, global::SF.Common.View.UIFactory uiFactory, global::SF.Common.View.IOverlayFactory overlayFactory, global::BRITEVEX.InApp.API.Interfaces.IInAppApiService inAppApiService, global::SF.Common.Network.WebImageLoader webImageLoader, global::BRITEVEX.Analytics.SlotomaniaAnalytics analytics, global::BRITEVEX.Shared.InApp.Providers.InAppsProvider inAppsProvider, global::BRITEVEX.Shared.InApp.Providers.InAppsSettings inAppsSettings, global::BRITEVEX.AutofacExtensions.Factories.ICommandFactory commandFactory, global::BRITEVEX.Shared.InApp.Providers.InAppExpirationMonitor inAppExpirationMonitor, global::BRITEVEX.AutofacExtensions.Factories.IControllerFactory controllerFactory, global::EventBus.IEventBusService eventBusService, global::BRITEVEX.Contracts.Settings.IAppSettings appSettings, global::BRITEVEX.Shared.InApp.Providers.IInAppContentProcessingCommand[] processingCommands, global::BRITEVEX.EventBusExtensions.Commands.GenericCommandProxy genericCommandProxy, global::BRITEVEX.Contracts.UserInfo.IUserInfoProvider userInfoProvider) { }
        public virtual bool IsUserActivelyPlaying { get; set; }
        protected virtual void OnDispose() { }
        protected virtual void OnInitialize() { }
        protected virtual void OnStart() { }
        protected virtual void OnStop() { }
        protected virtual void OnUserMessagesUpdated() { }
        public virtual global::System.Threading.Tasks.Task StartMessagesUpdate() => default;
    }
}
