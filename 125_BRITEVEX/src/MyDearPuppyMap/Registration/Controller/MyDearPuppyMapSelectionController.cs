/*
 * Runs one showing of a progress-map selection popup for a skin, and completes with true only when
 * the popup closes with a true result. OnInitialize requests the map assets and subscribes to
 * bonus-game and mini-game events. OnStart loads chips and map state, creates the popup once the
 * assets arrive, and awaits it. Popup events drive the rest: a manual or automatic selection is
 * sent to the map service, the returned mini game is started on the bonus-game or mini-game
 * channel, and its end event refreshes the state and plays the next animation. _model, _uiModel
 * and _chipsDto are shared and overwritten at each step, and failure events for this skin publish
 * MapServiceUnavailable and complete with false.
 */
namespace BRITEVEX.MyDearPuppyMap.Registration.Controller
{
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using EventBus;
    using EventBus.Extensions;
    using AutofacExtensions.Controllers;
    using BonusGame.Common;
    using global::BonusGame.Api.Model.Dto;
    using Chips.Api.Model;
    using Chips.Api.Service;
    using Configuration;
    using ContributiveBonusGame.Library;
    using Core.Extensions;
    using EventBusExtensions.Events.Minigame;
    using global::Common.Infra;
    using Infra;
    using Monosyne.Ext;
    using Monosyne.Scene.V3;
    using ProgressMap.Dto;
    using ProgressMap.Model;
    using ProgressMap.Service;
    using ProgressMap.UI;
    using ProgressMap.UI.Animation;
    using RemoteResourcesExtensions.Assets;
    using SF.Common.Controllers.Infra;
    using SF.Common.Localization.Models;
    using SF.Common.Logging;
    using SF.Common.UI;
    using SF.Common.View;
    using Core.Utils;
    using UI;
    using UI.Configuration;
    using BRITEVEX.Contracts.Balance;
    using UI.Models;
    using UI.View;
    using XLog;

    public class MyDearPuppyMapSelectionController : UIControllerWithResultBase<bool>
    {
        private static readonly Logger Logger = LogManager.Default.GetLogger(nameof(MyDearPuppyMapSelectionController));

        /// <summary>
        /// Inputs for one controller instance. IgnoreMapMode lets OnStart prepare the popup even
        /// when the map's mode is not Selection.
        /// </summary>
        public class Parameters
        {
            public readonly int SkinId;

            public readonly bool IgnoreMapMode;

            public readonly IMapViewConfiguration MapViewConfigurations;

            public Parameters(
                int skinId,
                bool ignoreMapMode,
                IMapViewConfiguration mapViewConfigurations)
            {
                SkinId = skinId;
                IgnoreMapMode = ignoreMapMode;
                MapViewConfigurations = mapViewConfigurations;
            }
        }

        private readonly int _skinId;

        private readonly bool _ignoreMapMode;

        /// <summary>
        /// Guids of bonus games this controller started. End and prize events whose Guid is not
        /// listed here are ignored, so events for other games leave this map alone.
        /// </summary>
        private readonly List<string> _activeBonusGameData;

        /// <summary>
        /// Guids of mini games this controller started, matched against OneClickMiniGameEnded in
        /// the same way.
        /// </summary>
        private readonly List<string> _activeMiniGameData;

        /// <summary>
        /// Null until OnStart creates it, and left null when the map asset fails to load, in which
        /// case the map is never shown.
        /// </summary>
        private IMapSelectionPopup _popup;

        private readonly IRemoteAssetsHandler _assetsHandler;

        private readonly IEventBusSubscriber _eventBusSubscriber;

        private readonly IEventBusPublisher _publisher;

        private readonly IProgressMapService _mapService;

        private readonly IChipsService _chipsService;

        private readonly IBalanceProvider _balanceProvider;

        /// <summary>
        /// Holds every subscription made in OnInitialize so that OnDispose can drop them together.
        /// </summary>
        private CompositeDisposable _subscription;

        /// <summary>
        /// Set by a ProgressMapSkipStep event from either channel and cleared by
        /// ShowAnimationAfterWheel, which then plays the taxi animation instead of hiding the
        /// popup.
        /// </summary>
        private bool _taxiWasWon;

        /// <summary>
        /// Set by ProgressMapLevelUp. ShowAnimationAfterBonus passes it to the popup and then
        /// clears it.
        /// </summary>
        private bool _ticketWasWon;

        /// <summary>
        /// Latest map state. Each service call replaces it, and later handlers read its MiniGame.
        /// </summary>
        private MapModel _model;

        private ChipsDtoModel _chipsDto;

        private MyDearPuppyMapUIModel _uiModel;

        private readonly IMapViewConfiguration _mapViewConfigurations;

        public MyDearPuppyMapSelectionController(
            Parameters parameters,
            global::SF.Common.View.UIFactory uiFactory,
            IRemoteAssetsHandler assetsHandler,
            IOverlayFactory overlayFactory,
            IProgressMapService mapService,
            IChipsService chipsService,
            IEventBusSubscriber eventBusSubscriber,
            IEventBusPublisher publisher,
            IBalanceProvider balanceProvider)
            : base(uiFactory, overlayFactory)
        {
            _assetsHandler = assetsHandler;
            _eventBusSubscriber = eventBusSubscriber;
            _publisher = publisher;
            _balanceProvider = balanceProvider;

            _mapService = mapService;
            _chipsService = chipsService;
            _skinId = parameters.SkinId;
            _ignoreMapMode = parameters.IgnoreMapMode;
            _activeBonusGameData = new List<string>();
            _activeMiniGameData = new List<string>();
            _mapViewConfigurations = parameters.MapViewConfigurations;
        }

        protected override void OnInitialize()
        {
            // Starts loading the map assets now. OnStart later waits for the same tag before it
            // creates the popup.
            _assetsHandler.RequestResources(_mapViewConfigurations.MapAssetTag);

            // ProgressMapLevelUp reaches TicketWasWonHandler through both a typed and a simple
            // subscription. Both overloads only set the same flag, so receiving either or both
            // leaves the same state.
            _subscription = new CompositeDisposable
            {
                _eventBusSubscriber.Subscribe<object>(
                    "BRITEVEX.MiniGameService",
                    "ProgressMapSkipStep",
                    TaxiWasWonHandler),
                _eventBusSubscriber.Subscribe<object>(
                    "BRITEVEX.BonusGame",
                    "ProgressMapSkipStep",
                    TaxiWasWonHandler),
                _eventBusSubscriber.Subscribe<object>(
                    "BRITEVEX.BonusGame",
                    "ProgressMapLevelUp",
                    TicketWasWonHandler),
                _eventBusSubscriber.SubscribeSimple(
                    "BRITEVEX.BonusGame",
                    "ProgressMapLevelUp",
                    TicketWasWonHandler),
                _eventBusSubscriber.Subscribe<BonusGameData>(
                    "BRITEVEX.BonusGame",
                    "BonusGameEnded",
                    BonusGameEnded),
                _eventBusSubscriber.Subscribe<MiniGameEventData>(
                    "BRITEVEX.MiniGameService",
                    "OneClickMiniGameEnded",
                    OnOneClickMiniGameEnded),
                _eventBusSubscriber.Subscribe<object>(
                    "BRITEVEX.BonusGame",
                    "BonusGameFinishedWithPrize",
                    BonusGameFinishedWithPrize),
                _eventBusSubscriber.Subscribe<MiniGameEventData>(
                    "BRITEVEX.MiniGameService",
                    "OneClickMiniGameServiceUnavailable",
                    OnMiniGameFailed),
                _eventBusSubscriber.Subscribe<MiniGameEventData>(
                    "BRITEVEX.MiniGameService",
                    "OneClickMiniGameCanceled",
                    OnMiniGameFailed),
                _eventBusSubscriber.Subscribe<BonusGameData>(
                    "BRITEVEX.BonusGame",
                    "BonusGameServiceUnavailable",
                    OnBonusGameFailed),
                _eventBusSubscriber.Subscribe<BonusGameData>(
                    "BRITEVEX.BonusGame",
                    "NoBonusGameStarted",
                    OnBonusGameFailed)
            };
        }

        protected override async void OnStart()
        {
            var result = false;
            _model = MapModel.Empty;
            // The view context stays locked and the overlay stays up while state is fetched and
            // the popup is created. Both are released before ShowMap runs.
            using (var lockedContext = await ViewContext.Lock())
            {
                using (OverlayFactory.Show(lockedContext))
                {
                    _chipsDto = await _chipsService.GetState(_skinId.ToString());
                    _model = await _mapService.GetMapState(_skinId);
                    _uiModel = MyDearPuppyMapModelBuilder.Build(_model, _chipsDto, _mapViewConfigurations.MapUIConfiguration);
                    // Returning here disposes the overlay and the lock, and Complete(false) ends
                    // the controller without a popup.
                    if (_model == MapModel.Empty)
                    {
                        Logger.Error(
                            LogCategory.Api | LogCategory.Machine,
                            "MapService returned incorrect data. OnStart method. _model == MapModel.Empty");
                        _publisher.Publish("BRITEVEX.ProgressMap", "MapServiceUnavailable", _skinId);
                        Complete(false);
                        return;
                    }

                    // && binds tighter than ||, so with IgnoreMapMode set the popup is prepared
                    // without a liveness check here; the check before ShowMap still applies. For
                    // example, with mode Selection, a dead controller and IgnoreMapMode false, no
                    // popup is created.
                    if (_ignoreMapMode
                        || _model.MapMode == MapMode.Selection
                        && IsControllerAlive)
                    {
                        // A failed asset load leaves _popup null, and the controller then
                        // completes with false.
                        var assetLoaded = await _assetsHandler.Wait(_mapViewConfigurations.MapAssetTag);
                        _popup =
                            assetLoaded
                                ? _mapViewConfigurations.CreateMapSelectionPopup(UIFactory)
                                : null;

                        _popup?.SetViewConfiguration(_mapViewConfigurations.MapUIConfiguration);
                    }
                }
            }

            if (_popup != null
                && IsControllerAlive)
            {
                result = await ShowMap(_uiModel);
            }

            // result stays false when no popup was created or the controller was no longer alive.
            Complete(result);
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
            // Stops every subscribed handler before the popup is released.
            _subscription.Dispose();
            ((PopupV3<bool>)_popup).DisposeIfNotNull();
        }

        private void TaxiWasWonHandler(
            object obj)
        {
            _taxiWasWon = true;
        }

        private void TicketWasWonHandler(
            object obj)
        {
            _ticketWasWon = true;
        }

        private void TicketWasWonHandler()
        {
            _ticketWasWon = true;
        }

        private async Task<bool> ShowMap(
            MyDearPuppyMapUIModel uiModel)
        {
            // Handlers are attached only while the popup is shown and are detached after it
            // closes, so later popup events do not reach this controller.
            _popup.PathSelected += ItemSelectedOnMap;
            _popup.MapOpened += MapOpened;
            _popup.TaxiAnimationFinished += TaxiAnimationFinished;
            _popup.AnimationOfWinLocationFinished += AnimationOfWinLocationFinished;
            var popupResult = await this.CreateAndShowPopup(
                OverlayFactory,
                () =>
                    _popup.WithData(uiModel),
                ViewContext,
                global::SF.Common.UI.ViewContext.ShowingBehaviors<AbstractNode>.EmptyShowingBehavior());
            _popup.PathSelected -= ItemSelectedOnMap;
            _popup.MapOpened -= MapOpened;
            _popup.TaxiAnimationFinished -= TaxiAnimationFinished;
            _popup.AnimationOfWinLocationFinished -= AnimationOfWinLocationFinished;

            // A popup that did not complete counts as false, whatever its result.
            return
                popupResult.IsCompleted
                && popupResult.Result;
        }

        private void AnimationOfWinLocationFinished()
        {
            OpenMiniGame(_model.MiniGame);
        }

        /// <summary>
        /// A mini game already pending in the map state opens at once and skips auto-selection.
        /// Otherwise the auto-select flags decide which selection is sent on the player's behalf.
        /// </summary>
        private void MapOpened()
        {
            if (_model.MiniGame != null)
            {
                OpenMiniGame(_model.MiniGame);
                return;
            }

            if (_uiModel.AutoSelectModel.AutoSelectLocation)
            {
                AutoSelectLocation();
            }

            if (_uiModel.AutoSelectModel.AutoSelectPath)
            {
                AutoSelectPath();
            }
        }

        /// <summary>
        /// Sends the ready location as the player's choice, rebuilds the models and plays the
        /// after-selection animation. AnimationOfWinLocationFinished then opens the mini game from
        /// the new _model.
        /// </summary>
        private async void AutoSelectLocation()
        {
            _model = await _mapService.SelectProgress(
                _skinId,
                _uiModel.AutoSelectModel.ReadyLocation.groupId,
                _uiModel.AutoSelectModel.ReadyLocation.type);
            if (_model == MapModel.Empty)
            {
                Logger.Error(
                    LogCategory.Api | LogCategory.Machine,
                    "MapService returned incorrect data. AutoSelectLocation method. _model == MapModel.Empty");
                _publisher.Publish("BRITEVEX.ProgressMap", "MapServiceUnavailable", _skinId);
                Complete(false);
                return;
            }

            _chipsDto = await _chipsService.GetState(_skinId.ToString());
            _uiModel = MyDearPuppyMapModelBuilder.Build(_model, _chipsDto, _mapViewConfigurations.MapUIConfiguration);

            _popup.SetModel(_uiModel);
            _popup.PlayAnimationAfterSelectLocation();
        }

        /// <summary>
        /// Sends the same request for the ready path, but opens the mini game right away instead of
        /// after an animation.
        /// </summary>
        private async void AutoSelectPath()
        {
            _model = await _mapService.SelectProgress(
                _skinId,
                _uiModel.AutoSelectModel.ReadyPath.groupId,
                _uiModel.AutoSelectModel.ReadyPath.type);
            if (_model == MapModel.Empty)
            {
                Logger.Error(
                    LogCategory.Api | LogCategory.Machine,
                    "MapService returned incorrect data. AutoSelectPath method. _model == MapModel.Empty");
                _publisher.Publish("BRITEVEX.ProgressMap", "MapServiceUnavailable", _skinId);
                Complete(false);
                return;
            }

            _chipsDto = await _chipsService.GetState(_skinId.ToString());
            _uiModel = MyDearPuppyMapModelBuilder.Build(_model, _chipsDto, _mapViewConfigurations.MapUIConfiguration);

            _popup.SetModel(_uiModel);
            OpenMiniGame(_model.MiniGame);
        }

        /// <summary>
        /// When the taxi animation ends, a pending location auto-selection is sent next; otherwise
        /// the popup starts hiding.
        /// </summary>
        private void TaxiAnimationFinished()
        {
            if (_uiModel.AutoSelectModel.AutoSelectLocation)
            {
                AutoSelectLocation();
                return;
            }

            _popup.PlayHideAnim();
        }

        /// <summary>
        /// Handles a path the player chose. The map service returns the new state, and its MiniGame
        /// is then started.
        /// </summary>
        private async void ItemSelectedOnMap(
            MapSelectionPopupResult obj)
        {
            _model = await _mapService.SelectProgress(
                _skinId,
                obj.SelectedProgressGroupId,
                obj.SelectedProgressType);
            _chipsDto = await _chipsService.GetState(_skinId.ToString());
            _uiModel = MyDearPuppyMapModelBuilder.Build(_model, _chipsDto, _mapViewConfigurations.MapUIConfiguration);


            OpenMiniGame(_model.MiniGame);
        }

        /// <summary>
        /// External games go to the bonus-game channel and the rest go to the mini-game service.
        /// The new Guid is recorded so that only this game's end event is handled. A null mini game
        /// is treated as bad service data and ends the controller with false.
        /// </summary>
        private void OpenMiniGame(MapMiniGameDto miniGame)
        {
            if (miniGame != null)
            {
                if (miniGame.external)
                {
                    var bonusGameData = new BonusGameData(
                        miniGame.id,
                        _skinId,
                        miniGame.type);
                    _publisher.Publish("BRITEVEX.BonusGame", "StartBonusGame", bonusGameData);
                    _activeBonusGameData.Add(bonusGameData.Guid);
                }
                else
                {
                    var miniGameData = new MiniGameEventData(
                        miniGame.id,
                        _skinId,
                        miniGame.type);
                    _publisher.Publish("BRITEVEX.MiniGameService", "StartMinigameByGuid", miniGameData);
                    _activeMiniGameData.Add(miniGameData.Guid);
                }

                _popup.MiniGameOpened();
                return;
            }

            Logger.Error(
                LogCategory.Api | LogCategory.Machine,
                "MapService returned incorrect data. OpenMiniGame method. MiniGame couldn't be null");
            _publisher.Publish("BRITEVEX.ProgressMap", "MapServiceUnavailable", _skinId);
            Complete(false);
        }

        private async void BonusGameEnded(
            BonusGameData bonusGameData)
        {
            // Events for games this controller did not start are ignored.
            if (!_activeBonusGameData.Contains(bonusGameData.Guid))
            {
                return;
            }

            // IndexOf with RemoveAt removes only the first matching Guid.
            var index = _activeBonusGameData.IndexOf(bonusGameData.Guid);
            _activeBonusGameData.RemoveAt(index);
            // The two wheel types end like a one-click mini game, through the taxi check, rather
            // than through the bonus update.
            if (bonusGameData.Type == "LucyCasinoWheel" || bonusGameData.Type == "LucyCasinoWheelSlotoQuest")
            {
                await ShowAnimationAfterWheel();
            }
            else
            {
                await ShowAnimationAfterBonus(bonusGameData);
            }
        }

        private async Task ShowAnimationAfterBonus(
            BonusGameData bonusGameData)
        {
            // Chips and map state are fetched again, since the bonus may have changed both.
            _chipsDto = await _chipsService.GetState(_skinId.ToString());
            _model = await _mapService.GetMapState(_skinId);
            _uiModel = MyDearPuppyMapModelBuilder.Build(_model, _chipsDto, _mapViewConfigurations.MapUIConfiguration);
           
            // The level-up flag gathered during the bonus is handed to the popup and then cleared,
            // so it applies to this bonus only.
            _popup.UpdateAfterBonus(_uiModel, bonusGameData.Type, _ticketWasWon);

            _ticketWasWon = false;
        }

        private async void OnOneClickMiniGameEnded(
            MiniGameEventData miniGameData)
        {
            if (!_activeMiniGameData.Contains(miniGameData.Guid))
            {
                return;
            }

            var index = _activeMiniGameData.IndexOf(miniGameData.Guid);
            _activeMiniGameData.RemoveAt(index);
            await ShowAnimationAfterWheel();
        }

        private async Task ShowAnimationAfterWheel()
        {
            // The flag is cleared before the awaits. A second end event arriving in the meantime
            // therefore hides the popup instead of repeating the taxi animation.
            if (_taxiWasWon)
            {
                _taxiWasWon = false;
                _model = await _mapService.GetMapState(_skinId);
                _chipsDto = await _chipsService.GetState(_skinId.ToString());
                _uiModel = MyDearPuppyMapModelBuilder.Build(_model, _chipsDto, _mapViewConfigurations.MapUIConfiguration);

                _popup.SetModel(_uiModel);
                // When this animation finishes, TaxiAnimationFinished decides whether to
                // auto-select a location or to hide.
                _popup.PlayTaxiAnimationAfterMiniGame();
            }
            else
            {
                _popup.PlayHideAnim();
            }
        }

        private void BonusGameFinishedWithPrize(
            object data)
        {
            // The payload must be a BonusGameWinDataDto, or the cast throws InvalidCastException.
            // A null payload passes the cast and then throws when BonusGameInfo is read.
            var winData = (BonusGameWinDataDto)data;
            if (!_activeBonusGameData.Contains(winData.BonusGameInfo.Guid))
            {
                return;
            }

            // The prize is added to the real balance silently, with the amount also passed as the
            // second argument, and DecreaseDelta then gets the same amount. For a balance of 1000
            // and a prize of 50, the real balance becomes 1050.
            var prizeAmount = winData.WinAmount;
            _balanceProvider.Balance.SetRealBalanceSilent(
                _balanceProvider.Balance.RealBalance + prizeAmount,
                prizeAmount);

            _balanceProvider.Balance.DecreaseDelta(prizeAmount);
        }

        private void OnMiniGameFailed(
            MiniGameEventData data)
        {
            // Failures are matched by skin id, not by Guid, so any failed mini game for this skin
            // ends the controller with false.
            if (data.SkinId != _skinId)
            {
                return;
            } 
            
            _publisher.Publish("BRITEVEX.ProgressMap", "MapServiceUnavailable", _skinId);
            Complete(false);
        }
        
        private void OnBonusGameFailed(
            BonusGameData data)
        {
            // Uses the same skin-id filter as mini-game failures, so any failed bonus game for
            // this skin ends the controller with false.
            if (data.SkinId != _skinId)  
            {
                return;
            } 

            _publisher.Publish("BRITEVEX.ProgressMap", "MapServiceUnavailable", _skinId);
            Complete(false);
        }
    }
}
