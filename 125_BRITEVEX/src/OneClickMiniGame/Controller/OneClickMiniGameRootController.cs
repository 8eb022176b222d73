/*
 * Starts one-click mini-games when the event bus asks for one, either by guid or by type. A type
 * request first asks the service for matching games and starts the first one whose info featureId
 * equals the skin id. StartMiniGame resolves the configuration, the resource handler and the
 * holder node, and publishes OneClickMiniGameStarted. Then, under a locked view context, it
 * downloads resources, shows the game, awaits its result and publishes Ended, Canceled,
 * ResourcesUnavailable or ServiceUnavailable. A BackToLobby event cancels the interrupt token of
 * the latest start, and the download-failure, interrupt and normal paths each release the
 * animation player, holder node and resource handler.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using ContentSystem.Scenes;
using ApiCommunication.Network;
using Core;
using Core.Utils;
using EventBus;
using Monosyne;
using Monosyne.Ext;
using Newtonsoft.Json;
using OneClickMiniGame.API;
using OneClickMiniGame.Common;
using OneClickMiniGame.Contracts;
using OneClickMiniGame.Registration;
using OneClickMiniGame.ResourceHandlers.Contracts;
using SF.Common.Controllers.Infra;
using SF.Common.Logging;
using SF.Common.UI;
using SF.Common.Utils;
using SF.Common.View;
using BRITEVEX.AnimationPlayer.Contracts;
using BRITEVEX.AnimationPlayer.Implementations;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.EventBusExtensions.Events.Minigame;
using BRITEVEX.EventBusExtensions.Params;
using BRITEVEX.MiniGameService.API;
using BRITEVEX.MiniGameService.API.Model.Dto;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Controller;
using BRITEVEX.TextResources;
using Monosyne.Scene.V3;
using XLog;
using static Core.Utils.TaskUtils;
using ContainerNode = Monosyne.Scene.V3.ContainerNode;


namespace OneClickMiniGame.Controller
{
    /// <summary>
    /// Hosts one-tap mini-games: subscribes to start requests on the event bus, shows the game over
    /// a placeholder node and publishes lifecycle events on the "BRITEVEX.MiniGameService" channel.
    /// </summary>
    public class OneClickMiniGameRootController : ControllerBase
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(OneClickMiniGameRootController));
        
        private readonly EventBus.IEventBusService _eventBusService;
        private readonly IMiniGameServiceApi _miniGameServiceApi;
        /// <summary>
        /// Every bus subscription made in OnInitialize; all of them are disposed in OnDispose.
        /// </summary>
        private readonly List<IDisposable> _eventSubscriptions = new List<IDisposable>();
        private readonly IExecutionStrategies _executionStrategies;
        private readonly SceneFactory _sceneFactory;
        private readonly Game _game;
        private readonly IOverlayFactory _overlayFactory;
        private readonly OneClickMiniGameConfigurationActivator _miniGameConfigurationActivator;
        private readonly IOneClickMiniGameResourceContainer _oneClickMiniGameResourceContainer;
        private readonly GenericCommandProxy _commandProxy;

        /// <summary>
        /// Replaced at every StartMiniGame call, so BackToLobby only reaches the latest game; it is
        /// null until the first start.
        /// </summary>
        private CancellationTokenSource _miniGameInterruptTokenSource;

        public OneClickMiniGameRootController(EventBus.IEventBusService eventBusService,
            IMiniGameServiceApi miniGameServiceApi,
            IExecutionStrategies executionStrategies,
            SceneFactory sceneFactory,
            Game game,
            IOverlayFactory overlayFactory,
            OneClickMiniGameConfigurationActivator miniGameConfigurationActivator,
            IOneClickMiniGameResourceContainer oneClickMiniGameResourceContainer,
            GenericCommandProxy commandProxy)
        {
            _eventBusService = eventBusService;
            _miniGameServiceApi = miniGameServiceApi;
            _executionStrategies = executionStrategies;
            _sceneFactory = sceneFactory;
            _game = game;
            _overlayFactory = overlayFactory;
            _miniGameConfigurationActivator = miniGameConfigurationActivator;
            _oneClickMiniGameResourceContainer = oneClickMiniGameResourceContainer;
            _commandProxy = commandProxy;
        }

        protected override void OnInitialize()
        {
            // The int payload is ignored. A missing or already cancelled source is left alone, so
            // repeated BackToLobby events cancel a game at most once.
            _eventSubscriptions.Add(_eventBusService.Subscribe<int>("General", "BackToLobby", 
                destination =>
                {
                    if (_miniGameInterruptTokenSource != null && !_miniGameInterruptTokenSource.IsCancellationRequested)
                    {
                        _miniGameInterruptTokenSource.Cancel();
                    }
                }));
            
            _eventSubscriptions.Add(_eventBusService.Subscribe<MiniGameEventData>("BRITEVEX.MiniGameService", "StartMinigameByGuid",
                StartMiniGameByGuid));
            
            _eventSubscriptions.Add(_eventBusService.Subscribe<MiniGameEventData>("BRITEVEX.MiniGameService", "StartMinigameByType",
                StartMiniGameByType));
        }

        protected override void OnStart()
        {

        }

        protected override void OnStop()
        {

        }

        protected override void OnDispose()
        {
            _eventSubscriptions.DisposeAll();
        }

        /// <summary>
        /// Asks the service for every game of the type and starts the first one whose info
        /// featureId equals the skin id as text, passing that game's gameId as the guid. For
        /// example, SkinId 12 matches only featureId "12". If nothing matches, or the games list is
        /// null, it publishes NoOneClickMiniGameStartedByType instead. A NoResponseException from
        /// the lookup goes to HandleNoResponse with the event's own guid.
        /// </summary>
        private async void StartMiniGameByType(MiniGameEventData miniGameEventTypeData)
        {
            try
            {
                var miniGameDescriptionDto = await _miniGameServiceApi.GetMiniGameInfos(miniGameEventTypeData.Type);
                // An info that fails to parse yields an empty featureId, which never equals a
                // number's text, so such games are skipped.
                var miniGameInfos = miniGameDescriptionDto.games?.Where(dto => GetMiniGamesInfo(dto.info).featureId == miniGameEventTypeData.SkinId.ToString()).ToArray() ??
                                    Array.Empty<MiniGamesInfoDto>();
                if (miniGameInfos.Length == 0)
                {
                    _eventBusService.Publish("BRITEVEX.MiniGameService", "NoOneClickMiniGameStartedByType", miniGameEventTypeData);
                    return;
                }
                var miniGameInfoDto = miniGameInfos.First();
                
                StartMiniGame(miniGameEventTypeData.Type, miniGameInfoDto.gameId, miniGameEventTypeData.SkinId);
            }
            catch (NoResponseException e)
            {
                HandleNoResponse(miniGameEventTypeData.Type, miniGameEventTypeData.Guid, miniGameEventTypeData.SkinId, e);
            }
        }

        /// <summary>
        /// Any failure, including a null info whose ToString throws, returns an empty featureId
        /// instead of propagating.
        /// </summary>
        private OneClickMiniGameInfosDto GetMiniGamesInfo(object info)
        {
            try
            {
                return JsonConvert.DeserializeObject<OneClickMiniGameInfosDto>(info.ToString());
            }
            catch (Exception)
            {
                return new OneClickMiniGameInfosDto()
                {
                    featureId = string.Empty
                };
            }
        }
        
        /// <summary>
        /// Starts with the guid from the event directly, without a service lookup.
        /// </summary>
        private void StartMiniGameByGuid(MiniGameEventData miniGameEventData)
        {
            StartMiniGame(miniGameEventData.Type, miniGameEventData.Guid, miniGameEventData.SkinId);
        }

        private MiniGameController<MiniGameServiceApiPreviewDto, MiniGameServiceApiPlayDto> CreateMiniGameController(
            string type, string guid, IChannelControllable animationPlayer,
            IMiniGameContainer<MiniGameServiceApiPreviewDto, MiniGameServiceApiPlayDto> container, ChooseMode chooseMode)
        {
            var miniGameApi = CreateMiniGameApi(type, guid, chooseMode);

            return new MiniGameController<MiniGameServiceApiPreviewDto, MiniGameServiceApiPlayDto>(_sceneFactory,
                miniGameApi,
                animationPlayer,
                container);
        }

        /// <summary>
        /// Manual mode gets an API that forwards the player's choice; every other mode gets the
        /// random one, which leaves the choice out.
        /// </summary>
        private IMiniGameApi<MiniGameServiceApiPreviewDto, MiniGameServiceApiPlayDto> CreateMiniGameApi(string type, string guid, ChooseMode chooseMode)
        {
            if (chooseMode == ChooseMode.Manual)
            {
                return new ManualChooseMiniGameApi(type, guid, _miniGameServiceApi, _executionStrategies);
            }

            return new RandomChooseMiniGameApi(type, guid, _miniGameServiceApi, _executionStrategies);
        }

        /// <summary>
        /// Runs one game from start to end. A missing configuration or holder node publishes
        /// OneClickMiniGameCanceled before any player, controller or holder node is created and
        /// before Started is sent.
        /// </summary>
        private async void StartMiniGame(string type, string guid, int skinId)
        {
            // Created before the checks so that a BackToLobby arriving during the download or the
            // game cancels this run.
            _miniGameInterruptTokenSource = new CancellationTokenSource();

            var miniGameConfiguration = _miniGameConfigurationActivator.Activator(type, skinId);
            // No game of this type and skin is in the client: cancelled, as when its holder is missing.
            if (miniGameConfiguration == null)
            {
                Log.Error($"No configuration for MiniGame with guid '{guid}' type '{type}' and skin id '{skinId}'. MiniGame will be canceled.");
                _eventBusService.Publish("BRITEVEX.MiniGameService", "OneClickMiniGameCanceled", new MiniGameEventData(guid, skinId, type));
                return;
            }
            var miniGameContainer = miniGameConfiguration.GetMiniGameContainer();
            // Looked up by the configuration's handler id; its HolderId names the node the game is
            // shown over.
            var miniGameResourceHandler = _oneClickMiniGameResourceContainer.GetResourceHandler(miniGameConfiguration.ResourceHandlerId);

            var placeHolder = Canvas.BfSearch<ContainerNode>(miniGameResourceHandler.HolderId);

            if (placeHolder == null)
            {
                Log.Error($"Can't find holder '{miniGameResourceHandler.HolderId}' for MiniGame with guid '{guid}' type '{type}' and skin id '{skinId}. MiniGame will be canceled.");
                _eventBusService.Publish("BRITEVEX.MiniGameService", "OneClickMiniGameCanceled", new MiniGameEventData(guid, skinId, type));
                return;
            }
            
            var animationPlayer = new AnimationPlayer(_game.FramePulse, 1, new EmptyAnimationPlayerLogger());
            // The configuration's ChooseMode decides whether the player's choices reach the
            // service; see CreateMiniGameApi.
            var miniGameController = CreateMiniGameController(type, guid, animationPlayer, miniGameContainer,
                miniGameConfiguration.ChooseMode);
            
            // The game draws into its own holder node, which the showing behavior later shows
            // together with the placeholder.
            var miniGameHolder = new ContainerNode(placeHolder.Game, 0);
            miniGameController.SetCanvas(miniGameHolder);
            
            
            // Sent before resources are downloaded, so a listener can see Started followed by
            // ResourcesUnavailable.
            _eventBusService.Publish("BRITEVEX.MiniGameService", "OneClickMiniGameStarted", new MiniGameEventData(guid, skinId, type));

            // The view context stays locked for the whole download and game.
            using (var lockedContext = await ViewContext.Lock())
            {
                OperationResult<MiniGameServiceApiPlayDto> result = null;
                bool isResourceLoaded;
                // The overlay covers only the download, and the token lets BackToLobby abort it.
                using(_overlayFactory.Show(lockedContext))
                    isResourceLoaded = await miniGameResourceHandler.Download(_miniGameInterruptTokenSource.Token);
                // Cancellation is checked first, so an interrupted download is logged as a warning
                // with no popup, and only a plain load failure shows the error popup. Both cases
                // publish OneClickMiniGameResourcesUnavailable, not Canceled, because the
                // interrupt callback is not registered yet.
                if (_miniGameInterruptTokenSource.Token.IsCancellationRequested || !isResourceLoaded)
                {
                    if (_miniGameInterruptTokenSource.Token.IsCancellationRequested)
                    {
                        Log.Warn($"MiniGame with guid '{guid}' type '{type}' and skin id '{skinId}' is interrupted.");
                    }
                    else if (!isResourceLoaded)
                    {
                        Log.Error($"Resources are not loaded for MiniGame with guid '{guid}' type '{type}' and skin id '{skinId}'. MiniGame will be canceled.");
                        // The popup uses a child of the view context and is awaited before the
                        // cleanup below.
                        await ShowErrorPopup(ViewContext.CreateChild());
                    }

                    lockedContext.Dispose();
                    miniGameController.DisposeIfNotNull();
                    _oneClickMiniGameResourceContainer.RemoveResourceHandler(miniGameConfiguration.ResourceHandlerId);
                    animationPlayer.Dispose();
                    miniGameHolder.Dispose();
                    _eventBusService.Publish("BRITEVEX.MiniGameService", "OneClickMiniGameResourcesUnavailable", new MiniGameEventData(guid, skinId, type));
                    return;
                }
                
                // Initialized only after the resources are in place.
                miniGameController.Initialize();
                
                // Shows the holder with a snapshot fade-back behavior; it is disposed either at
                // the end of the using block or by the interrupt callback.
                var showingBehavior = ViewContext.ShowingBehaviors<AbstractNode>.SnapshotWithFadeBackShowingBehavior()
                    .Show(placeHolder, miniGameHolder);
                
                using (showingBehavior)
                {
                    // If BackToLobby fires while the game runs, this callback tears everything
                    // down at once and publishes OneClickMiniGameCanceled. Register runs the
                    // callback right away if the token is already cancelled.
                    var interruptRegistration = _miniGameInterruptTokenSource.Token.Register(() =>
                    {
                        showingBehavior.Dispose();
                        lockedContext.Dispose();
                        RemoveController(miniGameController);
                        _oneClickMiniGameResourceContainer.RemoveResourceHandler(miniGameConfiguration.ResourceHandlerId);
                        animationPlayer.Dispose();
                        miniGameHolder.Dispose();
                        _eventBusService.Publish("BRITEVEX.MiniGameService", "OneClickMiniGameCanceled", new MiniGameEventData(guid, skinId, type));
                    });
                    
                    // Added as a child before its Result is awaited; it is removed again on both
                    // the interrupt and the normal path.
                    AddController(miniGameController);
                    
                    try
                    {
                        // On a NoResponseException the result stays null, so
                        // OneClickMiniGameServiceUnavailable is published but Ended is not.
                        result = await miniGameController.Result;
                    }
                    catch (NoResponseException e)
                    {
                        HandleNoResponse(type, guid, skinId, e);
                    }

                    // The callback has already removed the controller and released the resources,
                    // so returning here keeps them from being released twice; only the using
                    // blocks still dispose the showing behavior and the lock.
                    if (_miniGameInterruptTokenSource.Token.IsCancellationRequested)
                    {
                        return;
                    }

                    // Unregistered before the cleanup below, so that a later BackToLobby on this
                    // token cannot run the teardown and publish Canceled after the game has ended.
                    interruptRegistration.Dispose();
                        
                    // Ended is published only for a completed result; a null or incomplete result
                    // publishes nothing here.
                    if (result != null && result.IsCompleted)
                    {
                        _eventBusService.Publish("BRITEVEX.MiniGameService", "OneClickMiniGameEnded", new MiniGameEventData(guid, skinId, type));
                    }
                    
                    RemoveController(miniGameController);
                }
                
                // Released after the showing behavior is disposed but while the view context is
                // still locked.
                _oneClickMiniGameResourceContainer.RemoveResourceHandler(miniGameConfiguration.ResourceHandlerId);
                animationPlayer.Dispose();
                miniGameHolder.Dispose();
            }
        }
        
        /// <summary>
        /// Does nothing once this controller or the given context is no longer alive. Otherwise it
        /// sends the ServicePopups ContactSupport command with the mini-game error text and an OK
        /// button.
        /// </summary>
        private Task ShowErrorPopup(IViewContext lockedContext)
        {
            if (!IsControllerAlive || !lockedContext.IsAlive)
            {
                return CompletedTask;
            }
                
            return _commandProxy.Execute("ServicePopups", "ContactSupport",
                new ContactSupportBusCommandParams(lockedContext,
                    new PopupTextDescriptor(AppResources.Popups_title_OopsWithDots,
                        AppResources.MiniGame_ErrorPopup_Text,
                        AppResources.Popups_btnName_Ok)));
        }

        /// <summary>
        /// Logs the failure, shows the error popup if this controller is still alive, and publishes
        /// OneClickMiniGameServiceUnavailable only after the popup task completes.
        /// </summary>
        private async Task HandleNoResponse(string type, string guid, int skinId, NoResponseException exception)
        {
            Log.Error(LogCategory.Api | LogCategory.Feature, $"Service unavailable for MiniGame with type '{type}', guid '{guid}' and skin id '{skinId}'", exception);
            
            if (IsControllerAlive)
            {
                await ShowErrorPopup(ViewContext.CreateChild());
            }
            
            _eventBusService.Publish("BRITEVEX.MiniGameService", "OneClickMiniGameServiceUnavailable", new MiniGameEventData(guid, skinId, type));   
        }
    }
}
