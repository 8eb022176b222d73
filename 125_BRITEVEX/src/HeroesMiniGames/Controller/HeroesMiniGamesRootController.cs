/*
 * Hosts the heroes mini games as child controllers. When the arena ready event arrives, it has the
 * mini game service subscribe and try to restore a game. While started, it answers each received
 * mini game by loading shared assets and building the matching child controller. Wolf games start
 * directly, while lion games first get a hero indication view passed on in the game info. Each
 * child is added, awaited until it reports a result, then removed.
 */
using System;
using System.Threading.Tasks;
using Autofac;
using EventBus;
using EventBus.Extensions;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using SF.Common.Controllers.Infra;
using SF.Common.View.Communication;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.CommonViews.Popups;
using BRITEVEX.HeroesMiniGames.Common;
using BRITEVEX.HeroesMiniGames.Model;
using BRITEVEX.HeroesMiniGames.Service;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.TextResources;

namespace BRITEVEX.HeroesMiniGames.Controller
{
    public class HeroesMiniGamesRootController : ControllerBase
    {
        #region Dependencies

        private readonly IControllerFactory _controllerFactory;
        private readonly IEventBusService _eventBusService;
        private readonly IObservableViewContext _observableViewContext;
        private readonly IHeroesMiniGameService _heroesMiniGameService;
        private readonly HeroesMiniGameViewResolver _viewResolver;
        private readonly IRemoteAssetsHandler _assetsHandler;

        #endregion

        #region Fields

        /// <summary>
        /// Event bus subscriptions made in OnInitialize and disposed together in OnDispose.
        /// </summary>
        private IDisposable[] _subscriptionTokens;

        #endregion

        #region Construction

        public HeroesMiniGamesRootController(
            IControllerFactory controllerFactory,
            IEventBusService eventBusService,
            IObservableViewContext observableViewContext,
            IHeroesMiniGameService heroesMiniGameService,
            IRemoteAssetsHandler assetsHandler,
            HeroesMiniGameViewResolver viewResolver)
        {
            _controllerFactory        = controllerFactory;
            _eventBusService          = eventBusService;
            _observableViewContext    = observableViewContext;
            _heroesMiniGameService    = heroesMiniGameService;
            _assetsHandler            = assetsHandler;
            _viewResolver             = viewResolver;
        }

        #endregion

        #region ControllerBase overrides

        protected override void OnInitialize()
        {
            _subscriptionTokens = new[]
            {
                _eventBusService.SubscribeSimple("BRITEVEX.Arena", "ArenaReady", OnArenaReady),
            };
        }

        protected override void OnStart()
        {
            // MiniGameReceived is handled only between OnStart and OnStop.
            _heroesMiniGameService.MiniGameReceived += StartMiniGameStandalone;
        }

        protected override void OnStop()
        {
            _heroesMiniGameService.MiniGameReceived -= StartMiniGameStandalone;
        }

        protected override void OnDispose()
        {
            _subscriptionTokens.DisposeAll();
        }

        #endregion

        #region Private Methods
        
        private async void StartMiniGameFromGallery(MiniGameInfo info)
        {
            await ChooseMiniGame(info);
        }

        private async void StartMiniGameStandalone(MiniGameClientInfo clientInfo)
        {
            // The shared heroes_minigames assets must load before any game is chosen; a failed
            // load or a stopped controller drops the game without notice.
            var assetLoaded = await _assetsHandler.RequestAndWait("heroes_minigames", StopToken);
            if (!assetLoaded || !IsControllerAlive)
            {
                return;
            }
            
            if (clientInfo.GameType == "wolf_mini_game")
            {
                var gameInfo = new MiniGameInfo(clientInfo.GameId, clientInfo.GameType, _observableViewContext.ViewContext);
                await ChooseMiniGame(gameInfo);
            }
            else
            {
                // Every non-wolf game resolves a hero indication first; a hero id other than 1 or
                // 2 yields null and the game is dropped.
                var indication = await _viewResolver.ResolveIndicationForHero(clientInfo.HeroInfo.HeroId, clientInfo.HeroInfo.HeroLevel);
                if (indication == null)
                {
                    return;
                }

                // The indication view has already been created, so it is disposed here when it
                // will not be passed on, either because the controller stopped during the await or
                // because the game is not the lion type.
                if (!IsControllerAlive || clientInfo.GameType != "lion_mini_game")
                {
                    indication.Dispose();
                    return;
                }
                
                var gameInfo = new MiniGameInfo(clientInfo.GameId, clientInfo.GameType, _observableViewContext.ViewContext, indication);
                await ChooseMiniGame(gameInfo);
            }
        }

        private async Task ChooseMiniGame(MiniGameInfo info)
        {
            MiniGameControllerBase controller = null;
            // Only the two known type strings produce a controller; any other type leaves it null
            // and nothing starts.
            switch (info.GameType)
            {
                case "wolf_mini_game":
                {
                    controller = _controllerFactory
                        .CreateEx<HeroesOneOfThreeMiniGameController>(info)
                        .WithContext(info.ViewContext)
                        .Build();
                    break;
                }
                case "lion_mini_game":
                {
                    controller = _controllerFactory
                        .CreateEx<HeroesClickForRewardMiniGameController>(info)
                        .WithContext(info.ViewContext)
                        .Build();
                    break;
                }
            }

            if (!IsControllerAlive || controller == null)
            {
                return;
            }
            
            // The child stays attached while the game runs; awaiting Result keeps this method
            // pending until the child completes, and then the child is detached.
            AddController(controller);
            await controller.Result;
            RemoveController(controller);
        }

        private void OnArenaReady()
        {
            // Runs each time ArenaReady is published: the service subscribes, then tries a restore
            // with StopToken.
            _heroesMiniGameService.Subscribe();
            _heroesMiniGameService.TryRestore(StopToken);
        }
        
        #endregion
    }
}
