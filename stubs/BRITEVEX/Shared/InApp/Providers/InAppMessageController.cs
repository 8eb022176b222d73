// Stand-in for the framework's in-app messages controller (BRITEVEX.Shared.InApp.Providers.InAppMessageController): a controller that
// shows the player's in-app messages while it runs. The in-app messages feature is not in this program: an update of the
// messages finds none new, so OnUserMessagesUpdated (told when the player's messages change) is not called (the slot's
// controller starts another update from it: telling it on each update looped without end); whether the player is actively playing is kept for
// the messages to wait on.
using System.Threading.Tasks;
using BRITEVEX.AutofacExtensions.Factories;
using SF.Common.Controllers.Infra;

namespace BRITEVEX.Shared.InApp.Providers
{
    public class InAppMessageController : ControllerBase
    {
        public InAppMessageController(global::Monosyne.Game game, global::SF.Common.View.UIFactory uiFactory, global::SF.Common.View.IOverlayFactory overlayFactory,
            global::BRITEVEX.InApp.API.Interfaces.IInAppApiService inAppApiService, global::SF.Common.Network.WebImageLoader webImageLoader,
            global::BRITEVEX.Analytics.SlotomaniaAnalytics analytics, InAppsProvider inAppsProvider, InAppsSettings inAppsSettings,
            ICommandFactory commandFactory, InAppExpirationMonitor inAppExpirationMonitor, IControllerFactory controllerFactory,
            global::EventBus.IEventBusService eventBusService, global::BRITEVEX.Contracts.Settings.IAppSettings appSettings,
            IInAppContentProcessingCommand[] processingCommands, global::BRITEVEX.EventBusExtensions.Commands.GenericCommandProxy genericCommandProxy,
            global::BRITEVEX.Contracts.UserInfo.IUserInfoProvider userInfoProvider)
        {
            CommandFactory = commandFactory;
        }

        protected ICommandFactory CommandFactory { get; }

        /// <summary>The player is spinning now (messages wait until the player stops).</summary>
        public bool IsUserActivelyPlaying { get; set; }

        public virtual Task StartMessagesUpdate()
        {
            return Task.CompletedTask;
        }

        protected virtual void OnUserMessagesUpdated()
        {
        }
    }
}
