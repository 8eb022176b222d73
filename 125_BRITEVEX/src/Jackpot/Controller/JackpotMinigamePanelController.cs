/*
 * Shows a super jackpot panel on the controller's canvas during a minigame once its remote assets
 * are loaded, and keeps the panel's pools in step with jackpot ticker updates and the current bet.
 * OnStart checks the jackpot kind, and only a super jackpot leads to a panel. If the assets are
 * already available, the panel is built at once. Otherwise a callback on the asset tag, cancelled
 * by StopToken, builds it when the requested resources arrive. After creation the pools are seeded
 * from the repository's current collection and then refreshed on each JackpotTickerUpdated event,
 * and OnStop tears down that subscription and the panel.
 */
using System;
using Autofac;
using SF.Common.Logging;
using SF.Common.View;
using SF.Common.Controllers.Infra;
using BRITEVEX.Jackpot.API.Model;
using BRITEVEX.Jackpot.Extensions;
using BRITEVEX.Jackpot.Feature;
using BRITEVEX.Jackpot.UI;
using BRITEVEX.Jackpot.View;
using BRITEVEX.Localization.API;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using EventBus;
using Autofac.Core;
using EventBus.Extensions;
using SF.Common.UI.ViewContext;
using BRITEVEX.Contracts.Machines.Activity;
using BRITEVEX.Contracts.UserInfo;
using BRITEVEX.Jackpot.Analytics;
using BRITEVEX.Jackpot.API;
using BRITEVEX.Jackpot.API.Parameters;
using BRITEVEX.Shared.Machines.Dto;
using XLog;
using Monosyne.Components;
using BRITEVEX.EventBusExtensions.Slots;
using BRITEVEX.Contracts.Eligibility;
using BRITEVEX.Analytics;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.CommonViews.Items;

namespace BRITEVEX.Jackpot.Controller
{
    public class JackpotMinigamePanelController : UIControllerBase
    {
        public class Parameters
        {
            public readonly int GameId;
            public readonly JackpotGame JackpotGame;

            public Parameters(int gameId, JackpotGame jackpotGame)
            {
                GameId = gameId;
                JackpotGame = jackpotGame;
            }
        }

        private static readonly Logger Log = LogManager.Default.GetLogger("JackpotMinigamePanelController");

        private const string JackpotAssetsTag = "jackpot_panel";
        private const string SuperJackpotAssetsTag = "super_jackpot_panel";


        private readonly int _gameId;
        /// <summary>
        /// Fixed at construction and used for the kind check and bet eligibility, while pool values
        /// shown on the panel come from the fresh collections looked up by _gameId.
        /// </summary>
        private readonly JackpotGame _jackpotGame;
        private readonly JackpotRepository _jackpotRepository;
        private readonly IRemoteAssetsHandler _remoteAssetsHandler;
        private readonly IRemoteAssetsTagHandler _remoteAssetsTagHandler;
        private readonly IEventBusSubscriber _eventBusSubscriber;

        /// <summary>
        /// Stays null until CreateAndAddPanel runs, so SetCurrentBet and ticker updates that arrive
        /// before the assets load are ignored through the null-conditional calls.
        /// </summary>
        private JackpotPanel _panel;
        private IDisposable _jackpotTickerUpdatedSubscription;

        public JackpotMinigamePanelController(Parameters parameters, UIFactory uiFactory,
            IOverlayFactory overlayFactory, JackpotRepository jackpotRepository,
            IRemoteAssetsHandler remoteAssetsHandler, IRemoteAssetsTagHandler remoteAssetsTagHandler, IEventBusSubscriber eventBusSubscriber) :
            base(uiFactory, overlayFactory)
        {
            _gameId = parameters.GameId;
            _jackpotGame = parameters.JackpotGame;
            _jackpotRepository = jackpotRepository;
            _remoteAssetsHandler = remoteAssetsHandler;
            _remoteAssetsTagHandler = remoteAssetsTagHandler;
            _eventBusSubscriber = eventBusSubscriber;
        }

        protected override void OnInitialize()
        {
        }

        protected override void OnStart()
        {
            // Any other jackpot kind only logs an error, and no panel or ticker subscription is
            // ever created for this controller.
            if (_jackpotGame.Jackpot.JackpotKind == JackpotKind.SuperJackpot)
                CreateAndAddSuperJackpotPanel();
            else
                Log.Error(LogCategory.Feature, "JackpotMiniGamePanel : Unsupported Jackpot type");

        }

        private void CreateAndAddRegularJackpotPanel()
        {
            if (_remoteAssetsHandler.IsAssetsAvailable(JackpotAssetsTag))
            {
                CreateAndAddPanel<RegularJackpotPanel>();
                return;
            }

            // The callback is bound to StopToken, so a stop before the assets arrive cancels the
            // pending creation.
            _remoteAssetsTagHandler.WithTag(JackpotAssetsTag)
                .SubscribeWithCancellation(CreateAndAddPanel<RegularJackpotPanel>, StopToken);
            // The request is made after the callback is registered, so the tag handler already
            // holds the callback when loading starts.
            _remoteAssetsHandler.RequestResources(JackpotAssetsTag);
        }

        private void CreateAndAddSuperJackpotPanel()
        {
            if (_remoteAssetsHandler.IsAssetsAvailable(SuperJackpotAssetsTag))
            {
                CreateAndAddPanel<SuperJackpotPanel>();
                return;
            }

            _remoteAssetsTagHandler.WithTag(SuperJackpotAssetsTag)
                .SubscribeWithCancellation(CreateAndAddPanel<SuperJackpotPanel>, StopToken);
            _remoteAssetsHandler.RequestResources(SuperJackpotAssetsTag);
        }

        /// <summary>
        /// Removes the creation callbacks for both asset tags, so a pending tag notification cannot
        /// build a panel after creation or after a stop.
        /// </summary>
        private void UnsubscribeAssetsHandler()
        {
            _remoteAssetsTagHandler.WithTag(JackpotAssetsTag).Unsubscribe(CreateAndAddPanel<RegularJackpotPanel>);
            _remoteAssetsTagHandler.WithTag(SuperJackpotAssetsTag).Unsubscribe(CreateAndAddPanel<SuperJackpotPanel>);
        }

        /// <summary>
        /// The ticker subscription is disposed first so no update reaches the panel while it is
        /// being removed.
        /// </summary>
        protected override void OnStop()
        {
            _jackpotTickerUpdatedSubscription.DisposeIfNotNull();
            Canvas.RemoveChild(_panel, ComponentRemoveMode.AutoDestroy);

            // The minigame flag is cleared after removal, on the same instance that was set to
            // true at creation.
            if (_panel != null)
                _panel.IsInMinigame = false;

            UnsubscribeAssetsHandler();
        }

        protected override void OnDispose()
        {
            _panel.DisposeIfNotNull();
        }

        /// <summary>
        /// Unsubscribing first keeps a later tag notification from creating a second panel, and
        /// InGameMode runs before the panel joins the canvas, with StartInGameMode last after the
        /// minigame flag is set.
        /// </summary>
        private void CreateAndAddPanel<T>() where T : JackpotPanel
        {
            Log.Info(LogCategory.Feature, "Creating jackpot minigame panel " + nameof(T));
            UnsubscribeAssetsHandler();
            _panel = (JackpotPanel) UIFactory.CreateAndInitialize<T>();
            _panel.InGameMode();
            Canvas.AddChild(_panel);
            _panel.IsInMinigame = true;
            _panel.StartInGameMode();

            // Seeding from the repository's current collection lets the panel show values before
            // the first ticker event arrives.
            JackpotTickerUpdaterOnTickerUpdated(_jackpotRepository.Jackpots);
            _jackpotTickerUpdatedSubscription =
                _eventBusSubscriber.Subscribe<JackpotCollection>(
                    "BRITEVEX.Jackpots", "JackpotTickerUpdated",
                    JackpotTickerUpdaterOnTickerUpdated);
        }

        /// <summary>
        /// Splits the pools into eligible and not eligible for this bet according to the jackpot
        /// game given at construction, and does nothing until the panel exists.
        /// </summary>
        public void SetCurrentBet(double currentBet)
        {
            JackpotPoolType[] eligiblePools = _jackpotGame.EligiblePoolTypes(currentBet);
            JackpotPoolType[] notEligiblePools = _jackpotGame.NotEligiblePoolTypes(currentBet);

            _panel?.ChangePoolsState(eligiblePools, notEligiblePools);
        }

        /// <summary>
        /// A collection that holds no entry for this game id is skipped, leaving the panel's
        /// current values in place.
        /// </summary>
        private void JackpotTickerUpdaterOnTickerUpdated(JackpotCollection jackpotCollection)
        {
            JackpotGame jackpotGame = jackpotCollection.GetJackpotGameInfo(_gameId);
            if (jackpotGame != null)
            {
                JackpotInfo jackpotInfo = jackpotGame.Jackpot;
                _panel?.UpdatePools(jackpotInfo.Pools, true, jackpotInfo.Timestamp);
            }
        }
    }
}
