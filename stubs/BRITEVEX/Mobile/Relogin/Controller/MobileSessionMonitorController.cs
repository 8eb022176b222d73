// Stand-in for the framework's session monitor (BRITEVEX.Mobile.Relogin.Controller.MobileSessionMonitorController):
// while started, it listens to UnauthorizedSessionHandler; when the player's network session dies it asks the player to
// log into the session's network again (LoginToSocialNetwork, which the platform's monitor gives), one request at a time.
using System;
using System.Threading.Tasks;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Contracts.Session;
using BRITEVEX.Contracts.SocialNetwork;
using BRITEVEX.Relogin.Model;
using BRITEVEX.Shared.OneConnect.Model;
using EventBus;
using Monosyne;
using SF.Common.Controllers.Infra;
using SF.Common.SocialNetwork;
using SF.Common.View;

namespace BRITEVEX.Mobile.Relogin.Controller
{
    /// <summary>
    /// While started, listens for unauthorized-session reports; each report records its source in
    /// Source and calls the subclass's LoginToSocialNetwork, keeping the returned task so that
    /// reports arriving before it completes are ignored. OnStop unsubscribes, so reports made after
    /// stopping are not handled.
    /// </summary>
    public abstract class MobileSessionMonitorController : ControllerBase
    {
        protected readonly ControllerFactory _controllerFactory;
        private readonly UnauthorizedSessionHandler _unauthorizedSessionHandler;
        private readonly IGameSession _gameSession;
        private Task<bool> _pendingLogin;

        protected MobileSessionMonitorController(
            UIFactory uiFactory,
            IOverlayFactory overlayFactory,
            ControllerFactory controllerFactory,
            UnauthorizedSessionHandler unauthorizedSessionHandler,
            ISocialNetworkEventAggregator socialNetworkEventAggregator,
            IGameSession gameSession,
            IAutoLoginSettings autoLoginSettings,
            Game game,
            IOneConnectProfileProvider oneConnectProfileProvider,
            ISocialNetworkProfileProvider profileProvider,
            IEventBusPublisher eventBusPublisher)
        {
            OverlayFactory = overlayFactory;
            _controllerFactory = controllerFactory;
            _unauthorizedSessionHandler = unauthorizedSessionHandler;
            _gameSession = gameSession;
            EventBusPublisher = eventBusPublisher;
        }

        protected IOverlayFactory OverlayFactory { get; }

        protected IEventBusPublisher EventBusPublisher { get; }

        /// <summary>The mode of the player's game session.</summary>
        protected LoginMode CurrentLoginMode => _gameSession.LoginMode;

        /// <summary>Who reported the dead session.</summary>
        public string Source { get; private set; }

        protected abstract Task<bool> LoginToSocialNetwork();

        protected override void OnStart()
        {
            _unauthorizedSessionHandler.SessionUnauthorized += OnSessionUnauthorized;
        }

        protected override void OnStop()
        {
            _unauthorizedSessionHandler.SessionUnauthorized -= OnSessionUnauthorized;
        }

        private void OnSessionUnauthorized(string source)
        {
            if (_pendingLogin != null && !_pendingLogin.IsCompleted)
                return;
            Source = source;
            _pendingLogin = LoginToSocialNetwork();
        }
    }
}
