/*
 * Runs bonus games in response to event bus messages and reports each stage back on the
 * "BRITEVEX.BonusGame" channel. A start request is first registered with another bus handler, then
 * resolved either by asking the bonus game service for games of the requested type or by using the
 * given guid directly. StartBonusGame checks cancellation and slot readiness, locks the view
 * behind an overlay and loads a background, after which OnBackgroundsLoaded either hands the game
 * to ArtEngine through a bus request or builds a child controller, downloads its assets, shows it
 * and waits for its result. The shared state is the interrupt token source, replaced on every
 * start and cancelled by BackToLobby, and the slot-ready flag, which SlotReady sets and
 * SlotDisposed and BackToLobby clear.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using BonusGame.Api.Model.Dto;
using BonusGame.Api.Service.V1;
using ApiCommunication.Network;
using Core;
using Core.Utils;
using DynamicConfig;
using EventBus;
using EventBus.Events.Data;
using EventBus.Extensions;
using EventBus.Extensions.RemoteApi;
using EventBus.Request.Publish;
using EventBus.Request.Subscribe;
using Monosyne;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Threading;
using SF.Common.Controllers.Infra;
using SF.Common.Logging;
using SF.Common.UI;
using SF.Common.UI.ViewContext;
using SF.Common.Utils;
using SF.Common.View;
using SF.Common.View.Communication;
using BRITEVEX.BonusGame.Backgrounds;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.BonusGame.Configuration;
using BRITEVEX.BonusGame.Contracts;
using BRITEVEX.BonusGame.Registration;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.EventBusExtensions.Params;
using BRITEVEX.Machines.Shared.Controllers;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.TextResources;
using XLog;


namespace BRITEVEX.BonusGame.Controller
{
    public class BonusGameRootController : ControllerBase
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(BonusGameRootController));

        /// <summary>
        /// Holds every bus subscription made in OnInitialize, and OnDispose releases them all
        /// together.
        /// </summary>
        protected readonly List<IDisposable> EventSubscriptions = new List<IDisposable>();

        private readonly IEventBusService _eventBusService;
        private readonly IBonusGameServiceInfoApi _bonusGameServiceInfoApi;
        private readonly IRemoteAssetsHandler _remoteAssetsHandler;
        private readonly IOverlayFactory _overlayFactory;
        private readonly BonusGameConfigurationActivator _bonusGameConfigurationActivator;

        private readonly MfeBackgroundHandler _mfeBackgroundHandler;
        private readonly IDynamicConfig _dynamicConfig;
        private readonly IEventBusProxy<object, object> _commandProxy;
        private readonly IThreadEnvironment _threadEnvironment;

        /// <summary>
        /// Holds the source of the most recent start only, because each TryToStartBonusGame
        /// overwrites it. A run still in progress reads this field rather than its own source, so
        /// it checks and registers on whichever source was stored last. It is null until the first
        /// start.
        /// </summary>
        private CancellationTokenSource _bonusGameInterruptTokenSource;
        private readonly IObservableViewContext _observableViewContext;
        private readonly IObservableMachineViewContext _observableMachineViewContext;
        /// <summary>
        /// Gates only the Slot launch mode in StartBonusGame; the other launch modes ignore it.
        /// </summary>
        private bool _slotReady;

        public BonusGameRootController(
            IEventBusService eventBusService,
            IBonusGameServiceInfoApi bonusGameServiceInfoApi,
            IRemoteAssetsHandler remoteAssetsHandler,
            IOverlayFactory overlayFactory,
            BonusGameConfigurationActivator bonusGameConfigurationActivator,
            IDynamicAssetsService dynamicAssetsService,
            IDynamicConfig dynamicConfig, MfeBackgroundHandler mfeBackgroundHandler,
            IObservableViewContext observableViewContext,
            IObservableMachineViewContext observableMachineViewContext,
            IEventBusProxy<object, object> commandProxy, IThreadEnvironment threadEnvironment)
        {
            _eventBusService = eventBusService;
            _bonusGameServiceInfoApi = bonusGameServiceInfoApi;
            _remoteAssetsHandler = remoteAssetsHandler;
            _overlayFactory = overlayFactory;
            _bonusGameConfigurationActivator = bonusGameConfigurationActivator;
            _dynamicConfig = dynamicConfig;
            _observableViewContext = observableViewContext;
            _observableMachineViewContext = observableMachineViewContext;

            _mfeBackgroundHandler = mfeBackgroundHandler;
            // The dynamic assets service is used only here and is not kept as a field.
            _mfeBackgroundHandler.Init(dynamicAssetsService, dynamicConfig);
            _commandProxy = commandProxy;
            _threadEnvironment = threadEnvironment;
        }

        protected override void OnInitialize()
        {
            // The destination value is ignored. Leaving for the lobby marks the slot as not ready
            // and cancels the current run, which triggers OnTokenCancelled if a bonus controller
            // is already showing.
            EventSubscriptions.Add(_eventBusService.Subscribe<int>("General",
                "BackToLobby",
                destination =>
                {
                    _slotReady = false;
                    if (_bonusGameInterruptTokenSource != null && !_bonusGameInterruptTokenSource.IsCancellationRequested)
                        _bonusGameInterruptTokenSource.Cancel();
                }));

            // In the request form the bus supplies the cancellation token source, and the reply is
            // sent when TryToStartBonusGame's task completes, so a failure rethrown there reaches
            // the requester.
            EventSubscriptions.Add(_eventBusService.SubscribeRequest<BonusGameData, UnitSerializable>("BRITEVEX.BonusGame",
                "StartBonusGameRequest", OnStartBonusGameEvent));

            EventSubscriptions.Add(_eventBusService.Subscribe<BonusGameData>("BRITEVEX.BonusGame",
                            "StartBonusGame",
                            data =>
                            {
                                // The returned task is not awaited here, so this subscriber is not
                                // told when the run ends or whether it failed.
                                TryToStartBonusGame(data, new CancellationTokenSource());
                            }));

            EventSubscriptions.Add(_eventBusService.Subscribe<BonusGameData>("BRITEVEX.BonusGame",
                            "StartBonusGameByGuid",
                            data =>
                            {
                                // The guid path skips the service lookup and starts the game with
                                // no additional info.
                                TryToStartBonusGame(data, new CancellationTokenSource(), true);
                            }));

            EventSubscriptions.Add(_eventBusService.Subscribe<int>("BRITEVEX.Machines:SlotActivities", "SlotReady", id =>
            {
                _slotReady = true;
            }));
            EventSubscriptions.Add(_eventBusService.SubscribeSimple("BRITEVEX.Machines:SlotActivities", "SlotDisposed", () =>
            {
                _slotReady = false;
            }));
        }

        protected override void OnStart()
        {
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
            EventSubscriptions.DisposeAll();
        }

        private async Task<UnitSerializable> OnStartBonusGameEvent(BonusGameData bonusGameTypeData,CancellationTokenSource cancellationTokenSource)
        {
            return await TryToStartBonusGame(bonusGameTypeData, cancellationTokenSource);
        }

        /// <summary>
        /// The registration request is awaited before the try block, so a failure there is not
        /// handled by either catch and happens before the token source is stored.
        /// </summary>
        private async Task<UnitSerializable> TryToStartBonusGame(BonusGameData bonusGameTypeData, CancellationTokenSource cancellationTokenSource, bool startByGuid = false)
        {
            await _eventBusService.PublishRequest<UnitSerializable>("BRITEVEX.BonusGame", "StartBonusGameRegistration",
                    bonusGameTypeData)
                .Task;
            try
            {
                _bonusGameInterruptTokenSource = cancellationTokenSource;
                await (startByGuid
                    ? TryToStartBonusByAvailableGuid(bonusGameTypeData)
                    : TryToStartBonusByAvailableType(bonusGameTypeData));
            }
            catch (NoResponseException exception)
            {
                // A service outage is logged, shown to the user and published, and then the method
                // still returns normally with a unit result.
                await HandleNoResponseException(bonusGameTypeData, exception);
            }
            catch (Exception e)
            {
                Log.Error(LogCategory.Feature, $"Unhandled exception for BonusGame with type '{bonusGameTypeData.Type}', and skin id '{bonusGameTypeData.SkinId}'", e);
                _eventBusService.Publish("BRITEVEX.BonusGame", "BonusGameUnhandledException", e);
                // Any other exception is logged and published, then rethrown to the caller.
                throw;
            }

            return new UnitSerializable();
        }

        private async Task HandleNoResponseException(BonusGameData bonusGameTypeData, NoResponseException exception)
        {
            Log.Error(LogCategory.Api | LogCategory.Feature,
                $"Service unavailable for BonusGame with type '{bonusGameTypeData.Type}', and skin id '{bonusGameTypeData.SkinId}'", exception);

            // The popup is skipped once this controller has been disposed, but the unavailable
            // event below is still published.
            if (IsControllerAlive)
                await ShowErrorPopup(ViewContext);

            _eventBusService.Publish("BRITEVEX.BonusGame", "BonusGameServiceUnavailable",
                new BonusGameData(bonusGameTypeData.Guid, bonusGameTypeData.SkinId, bonusGameTypeData.Type, bonusGameTypeData.LaunchMode));
        }

        private async Task TryToStartBonusByAvailableType(BonusGameData bonusGameTypeData)
        {
            // The response can contain several games. A null or empty games array means nothing
            // can start for this type.
            BonusGameApiDescriptionDto bonusGameApi =
                await _bonusGameServiceInfoApi.GetBonusGameInfos(bonusGameTypeData.Type, true);

            if (bonusGameApi.games == null || bonusGameApi.games.Length == 0)
            {
                _eventBusService.Publish("BRITEVEX.BonusGame", "NoBonusGameStarted", bonusGameTypeData);
                return;
            }

            await TryStartBonusGame(bonusGameApi.games, bonusGameTypeData);
        }

        /// <summary>
        /// Copies the request's guid, skin, type and launch mode into a new data object.
        /// </summary>
        private async Task TryToStartBonusByAvailableGuid(BonusGameData bonusGameTypeData)
        {
            var bonusGameData = new BonusGameData(bonusGameTypeData.Guid, bonusGameTypeData.SkinId,
                bonusGameTypeData.Type, bonusGameTypeData.LaunchMode);
            await StartBonusGame(bonusGameData);
        }

        private async Task TryStartBonusGame(BonusGameInfoDto[] gamesInfos, BonusGameData bonusGameTypeData)
        {
            // With no guid, the first game returned wins, and its id and type replace the
            // request's values. For example, a request of type A with an empty guid and a reply of
            // [g1, g2] starts g1 with g1's info. With a guid, only an exact gameId match starts,
            // using the request data unchanged.
            if (string.IsNullOrEmpty(bonusGameTypeData.Guid))
            {
                var bonusGameInfo = gamesInfos.First();
                var bonusGameData = new BonusGameData(bonusGameInfo.gameId, bonusGameTypeData.SkinId, bonusGameInfo.type, bonusGameTypeData.LaunchMode);
                await StartBonusGame(bonusGameData, bonusGameInfo.info);
            }
            else
            {
                BonusGameInfoDto bonusGame = gamesInfos.FirstOrDefault(p => p.gameId == bonusGameTypeData.Guid);
                if (bonusGame == null)
                {
                    _eventBusService.Publish("BRITEVEX.BonusGame", "NoBonusGameStarted", bonusGameTypeData);
                    return;
                }

                await StartBonusGame(bonusGameTypeData, bonusGame.info);
            }
        }

        private async Task StartBonusGame(BonusGameData bonusGameData, object additionalInfo = null)
        {
            // This reads the latest stored source, so a BackToLobby that arrives during the lookup
            // stops the start here before anything is shown.
            if (_bonusGameInterruptTokenSource.IsCancellationRequested)
            {
                Log.Warn(LogCategory.Api | LogCategory.Feature, $"Bonus was stopping");
                return;
            }

            // BonusGameCannotStart is published with a clone, so handlers do not share the
            // caller's data object.
            if (bonusGameData.LaunchMode == BonusLaunchModes.Slot && !_slotReady)
            {
                Log.Warn(LogCategory.Api | LogCategory.Feature, $"Slot is not ready, bonus cannot be started!");
                _eventBusService.Publish("BRITEVEX.BonusGame", "BonusGameCannotStart", bonusGameData.Clone());
                return;
            }
            // The lock and overlay are released only in OnBackgroundsLoaded, so they stay held
            // until the background handler invokes that callback.
            var lockedContext = await ViewContext.Lock();
            IDisposable progress = _overlayFactory.Show(lockedContext);
            MfeBackgroundDto backgroundDto;
            // Types listed in the ArtEngine mapping use no background. Every other type takes its
            // background from the activated configuration.
            if (ArtEngineBonusConfiguration.GameTypeMapping.Keys.Contains(bonusGameData.Type))
                backgroundDto = MfeBackgroundConstants.None;
            else
            {
                var bonusGameConfiguration = _bonusGameConfigurationActivator.Activator(bonusGameData.Type, bonusGameData.SkinId);
                backgroundDto = bonusGameConfiguration.MfeDescription;
            }

            // The lock and overlay handles are passed to the callback so that it can release them
            // once loading finishes.
            await _mfeBackgroundHandler.ActivateAndLoad(bonusGameData, backgroundDto,
                () => OnBackgroundsLoaded(lockedContext, progress, bonusGameData, additionalInfo));
        }

        private async Task OnBackgroundsLoaded(IViewContext lockedContext, IDisposable progress,
            BonusGameData bonusGameData, object additionalInfo = null)
        {
            // Continues on the thread environment's context before the overlay and lock are
            // disposed and any further view work runs.
            await _threadEnvironment.SwitchContext();
            progress.Dispose();
            lockedContext.Dispose();

            // If this controller was disposed while loading, only the background is released and
            // no start events are published.
            if (!IsControllerAlive)
            {
                _mfeBackgroundHandler.Dispose();
                return;
            }

            if (ArtEngineBonusConfiguration.GameTypeMapping.Keys.Contains(bonusGameData.Type))
            {
                await StartArtEngineBonus(bonusGameData, additionalInfo);
                return;
            }

            await ContinueStartBonusGame(bonusGameData, additionalInfo);
        }

        private async Task StartArtEngineBonus(BonusGameData bonusGameData, object additionalInfo = null)
        {
            var dto = new ArtEngineAdditionalBonusDto();
            var artEngineBonusDto = new ArtEngineBonusDto();
            // The mapping value is a key/value pair whose key becomes the resource tag and whose
            // value becomes the resource path.
            var keyValuePair = ArtEngineBonusConfiguration.GameTypeMapping[bonusGameData.Type];
            artEngineBonusDto.ResourceTag = keyValuePair.Key;
            artEngineBonusDto.ResourcePath = keyValuePair.Value;
            artEngineBonusDto.GameUid = bonusGameData.Guid;
            // The launch mode is sent to ArtEngine as its integer value.
            artEngineBonusDto.LaunchMode = (int)bonusGameData.LaunchMode;
            dto.ArtEngineBonusDto = artEngineBonusDto;
            dto.AdditionalInfo = additionalInfo;
            // BonusGameStarted goes out before the request, and BonusGameEnded goes out only after
            // the request completes. If the request throws, neither the ended event nor the
            // background disposal happens.
            _eventBusService.Publish("BRITEVEX.BonusGame", "BonusGameStarted", bonusGameData.Clone());
            await _eventBusService.PublishRequest<UnitSerializable>("BRITEVEX.ArtEngine", "AwaitAndPlayBonus",
                dto).Task;
            _eventBusService.Publish("BRITEVEX.BonusGame", "BonusGameEnded", bonusGameData.Clone());
            _mfeBackgroundHandler?.Dispose();
        }

        private async Task ContinueStartBonusGame(BonusGameData bonusGameData, object additionalInfo = null)
        {
            // The configuration is activated again here even though StartBonusGame already did so
            // for non-ArtEngine types.
            var bonusGameConfiguration = _bonusGameConfigurationActivator.Activator(bonusGameData.Type, bonusGameData.SkinId);
            var parentHolder = GetHolder(bonusGameData.LaunchMode, bonusGameConfiguration.HolderId);
            // This failure happens before BonusGameStarted is published, so listeners see only
            // BonusGameCannotStart.
            if (parentHolder == null)
            {
                Log.Error($"Can't find holder '{bonusGameConfiguration.HolderId}' for BonusGame with type '{bonusGameData.Type}' and skin id '{bonusGameData.SkinId}'", null);
                _eventBusService.Publish("BRITEVEX.BonusGame", "BonusGameCannotStart",
                    bonusGameData.Clone());
                return;
            }

            BonusGameControllerUnitResultInterruptableWrap bonusGameController = bonusGameConfiguration.GetController(bonusGameData, additionalInfo);
            // The game's own node is created under the holder's game node and given a fixed id.
            // Every failure path below disposes it.
            var bonusGameHolder = new ContainerNode(parentHolder.Game);
            bonusGameHolder.Id = "bonusGameHolder";
            bonusGameController.SetCanvas(bonusGameHolder);

            _eventBusService.Publish("BRITEVEX.BonusGame", "BonusGameStarted",
                bonusGameData.Clone());

            string assetTag = bonusGameConfiguration.AssetTag;
            IViewContext sourceViewContext = GetSourceViewContext(bonusGameData.LaunchMode);
            // When the source context is already locked, a child of it is used, so the Lock call
            // below is not made on the context that already holds a lock.
            IViewContext viewContextWithoutLockedCheck = sourceViewContext.IsLocked ? sourceViewContext.CreateChild() : sourceViewContext;


            // BonusGameStarted has already been published, so returning here releases what was
            // built above and sends ResourcesUnavailable.
            if (!IsControllerAlive || !viewContextWithoutLockedCheck.IsAlive)
            {
                bonusGameController.DisposeIfNotNull();
                bonusGameHolder.Dispose();
                _mfeBackgroundHandler.Dispose();
                _eventBusService.Publish("BRITEVEX.BonusGame", "BonusGameResourcesUnavailable",
                    bonusGameData.Clone());
                return;
            }

            // The using block guarantees the lock is released. Some paths also dispose it earlier
            // and explicitly.
            using (IViewContext lockedContext = await viewContextWithoutLockedCheck.Lock())
            {
                IDisposable progress = _overlayFactory.Show(lockedContext);
                // The timeout, in seconds, comes from dynamic config. The interrupt token is
                // passed as well, so BackToLobby can end the wait early.
                int timeOut = _dynamicConfig.Get<int>("external_game:default_download_timeout_sec");
                bool visible = await _remoteAssetsHandler.RequestAndWait(assetTag, _bonusGameInterruptTokenSource.Token, timeOut);
                await _threadEnvironment.SwitchContext();
                progress.Dispose();

                // An interruption is logged only as a warning. Assets that failed to load also
                // show the error popup on a child of the controller's view context. Both cases
                // release everything built so far and publish BonusGameResourcesUnavailable.
                if (_bonusGameInterruptTokenSource.Token.IsCancellationRequested || !visible)
                {
                    if (_bonusGameInterruptTokenSource.Token.IsCancellationRequested)
                        Log.Warn($"BonusGame with guid '{bonusGameData.Guid}' type '{bonusGameData.Type}' and skin id '{bonusGameData.SkinId}' is interrupted.");
                    else if (!visible)
                    {
                        Log.Error($"Resources are not loaded for BonusGame with guid '{bonusGameData.Guid}' type '{bonusGameData.Type}' and skin id '{bonusGameData.SkinId}'.", null);
                        await ShowErrorPopup(ViewContext.CreateChild());
                    }
                    lockedContext.Dispose();
                    bonusGameController.DisposeIfNotNull();
                    bonusGameHolder.Dispose();
                    _mfeBackgroundHandler.Dispose();
                    _eventBusService.Publish("BRITEVEX.BonusGame", "BonusGameResourcesUnavailable",
                        bonusGameData.Clone());
                    return;
                }

                // The child controller is initialized only after its assets are available.
                bonusGameController.Initialize();

                GenericShowingBehavior<AbstractNode> showingBehavior = ViewContext.ShowingBehaviors<AbstractNode>.SnapshotWithFadeBackShowingBehavior();
                // Shows the game node over the parent holder. Disposing the returned handle ends
                // that presentation, which OnTokenCancelled and the finally block both do.
                IDisposable showingBehaviorDisposable = showingBehavior.Show(parentHolder, bonusGameHolder);
                CancellationTokenRegistration tokenRegistration = default(CancellationTokenRegistration);

                try
                {
                    // Runs when the run is interrupted while the game is showing. It tears down
                    // the presentation, lock, controller, node and background, so the paths below
                    // must not repeat that work.
                    void OnTokenCancelled()
                    {
                        showingBehaviorDisposable.Dispose();
                        lockedContext.Dispose();
                        bonusGameController.Interrupt();
                        RemoveController(bonusGameController);
                        bonusGameHolder?.Dispose();
                        _mfeBackgroundHandler?.Dispose();
                    }

                    // Registering on a token that is already cancelled runs OnTokenCancelled at
                    // once, before the controller is added.
                    tokenRegistration = _bonusGameInterruptTokenSource.Token.Register(OnTokenCancelled);
                    AddController(bonusGameController);
                    OperationResult<Unit> result = null;
                    try
                    {
                        // The result task ends when the child controller finishes or is
                        // interrupted.
                        result = await bonusGameController.Result;
                    }
                    catch (NoResponseException ex)
                    {
                        // The outage is published and then execution continues. The result stays
                        // null, so no BonusGameEnded is sent, and the normal cleanup below removes
                        // the controller.
                        Log.Error(LogCategory.Api | LogCategory.Feature,
                            $"Service unavailable for BonusGame with type '{bonusGameData.Type}', guid '{bonusGameData.Guid}' and skin id '{bonusGameData.SkinId}'", ex);

                        if (IsControllerAlive && !_bonusGameInterruptTokenSource.IsCancellationRequested)
                            await ShowErrorPopup(ViewContext.CreateChild());
                        _eventBusService.Publish("BRITEVEX.BonusGame", "BonusGameServiceUnavailable",
                            bonusGameData.Clone());
                    }
                    catch (Exception) when (!_bonusGameInterruptTokenSource.IsCancellationRequested)
                    {
                        tokenRegistration.Dispose();
                        RemoveController(bonusGameController);
                        bonusGameHolder.Dispose();
                        _mfeBackgroundHandler?.Dispose();
                        throw;
                    }

                    // After an interruption OnTokenCancelled has already removed the controller
                    // and disposed the node and background, so only the finally block runs.
                    if (_bonusGameInterruptTokenSource.IsCancellationRequested)
                        return;

                    // BonusGameEnded is published only for a completed result. A null or
                    // incomplete result still leads to removal and disposal.
                    if (result != null && result.IsCompleted)
                        _eventBusService.Publish("BRITEVEX.BonusGame", "BonusGameEnded", bonusGameData.Clone());
                    RemoveController(bonusGameController);
                }
                finally
                {
                    // The registration is disposed first, so a later BackToLobby cannot run
                    // OnTokenCancelled against objects that are being released.
                    tokenRegistration.Dispose();
                    showingBehaviorDisposable.Dispose();
                }

                bonusGameHolder.Dispose();
                _mfeBackgroundHandler?.Dispose();
            }
        }

        /// <summary>
        /// Only the Slot mode uses holderId, searching this controller's canvas for a ContainerNode
        /// with that id, and it returns null when none is found. The other modes return the root
        /// view of the machine or general view context.
        /// </summary>
        private ContainerNode GetHolder(BonusLaunchModes launchMode, string holderId)
        {
            switch (launchMode)
            {
                case BonusLaunchModes.Slot:
                    return Canvas.BfSearch<ContainerNode>(holderId);
                case BonusLaunchModes.AutonomousSlot:
                    return _observableMachineViewContext.ViewContext.View;
                default:
                    return _observableViewContext.ViewContext.View;
            }
        }

        /// <summary>
        /// Picks the view context that matches the holder chosen by GetHolder for the same launch
        /// mode.
        /// </summary>
        private IViewContext GetSourceViewContext(BonusLaunchModes launchMode)
        {
            switch (launchMode)
            {
                case BonusLaunchModes.Slot:
                    return ViewContext;
                case BonusLaunchModes.AutonomousSlot:
                    return _observableMachineViewContext.ViewContext;
                default:
                    return _observableViewContext.ViewContext;
            }
        }

        /// <summary>
        /// Returns an already completed task when either this controller or the given context is no
        /// longer alive. Otherwise the returned task is the ContactSupport command run through the
        /// command proxy, with the popup title, text and button taken from app resources.
        /// </summary>
        private Task ShowErrorPopup(IViewContext lockedContext)
        {
            if (!(IsControllerAlive && lockedContext.IsAlive))
                return TaskUtils.CompletedTask;

            {
                return _commandProxy.Execute("ServicePopups", "ContactSupport",
                    new ContactSupportBusCommandParams(lockedContext,
                        new PopupTextDescriptor(AppResources.Popups_title_OopsWithDots,
                            AppResources.MiniGame_ErrorPopup_Text,
                            AppResources.Popups_btnName_Ok)));
            }
        }
    }
}
