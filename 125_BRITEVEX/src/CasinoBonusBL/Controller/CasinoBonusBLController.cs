/*
 * Drives the casino bonus flow for one game by turning incoming event bus messages into calls to
 * the chips, bonus and mini-game services, and then into outgoing view events. OnInitialize
 * subscribes the handlers. Init stores the game parameters in _identifier, and the info, restore,
 * auto-show and mini-game handlers later read its GameId and ResourceId. Each handler loads state,
 * builds a view model or an open request, and publishes it on the CasinoBonusBL channel. Failures
 * end in an error popup, and some of those popups send the player back to the lobby. After each
 * await, the handlers check IsControllerAlive and stop silently once the controller is gone.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using EventBus.Extensions;
using EventBus;
using Monosyne.Ext;
using Monosyne.Threading;
using ApiCommunication.Network;
using Core;
using BRITEVEX.CasinoBonusBL.UI.Popups;
using BRITEVEX.CasinoBonusBL.Service;
using SF.Common.Controllers.Infra;
using BRITEVEX.AutofacExtensions.Controllers;
using XLog;
using SF.Common.View;
using BRITEVEX.CasinoBonusBL.API.Model;
using BRITEVEX.CasinoBonusBL.EventBusDto;
using BRITEVEX.CasinoBonusBL.Model.API;
using BRITEVEX.CasinoBonusBL.View.Abstract;
using BRITEVEX.Chips.Api.Model;
using BRITEVEX.Chips.Api.Service;
using BRITEVEX.CommonViews.Popups;
using BRITEVEX.EventBusExtensions.Events.Minigame;
using BRITEVEX.EventBusExtensions.Params;
using BRITEVEX.MiniGameService.API;
using BRITEVEX.MiniGameService.API.Model.Dto;
using SM.Softlaunch;
using Newtonsoft.Json;


namespace BRITEVEX.CasinoBonusBL.Controller
{
    /// <summary>
    /// Coordinates the casino bonus for one machine. It reacts to event bus messages, loads chips
    /// and bonus state, and publishes view events on the BRITEVEX.CasinoBonusBL channel.
    /// </summary>
    public class CasinoBonusBLController : UIControllerWithResultBase<bool>
    {
        private readonly IEventBusService _eventBusService;
        private readonly ICasinoBonusBLService _casinoBonusService;
        private readonly IChipsService _chipsService;
        private readonly IThreadEnvironment _threadEnvironment;
        private readonly IMiniGameServiceApi _miniGameServiceApi;
        private readonly List<IDisposable> _subscriptions;
        private readonly CancellationTokenSource _cancellation;

        /// <summary>
        /// Sku id sent by the mini-game service that OnBonusInMiniGameGiven treats as a casino
        /// bonus being given.
        /// </summary>
        private const int CasinoBonusSkuId = 190;
        /// <summary>
        /// Exact chip total that IsWonCasinoBonusWithoutMiniGame treats as a bonus won without a
        /// mini-game. It is an equality test, not a threshold.
        /// </summary>
        private const int ChipsCountWithoutMiniGame = 77;
        /// <summary>
        /// Mini-game type used both to query mini-game infos in HasMiniGame and to start the
        /// mini-game in OnCasinoBonusAdditionalChipsShowed.
        /// </summary>
        private const string ChooseMiniGame = "choose-minigame";

        private CasinoBonusBLController _bonusController;
        /// <summary>
        /// Collects every subscription made in OnInitialize so that OnDispose can release them
        /// together.
        /// </summary>
        private readonly List<IDisposable> Subscriptions = new List<IDisposable>();
        private CasinoBonusGameParams _identifier;
        private CasinoBonusBLOpenByGuidDtoModel _casinoBonusBLOpenByGuidDto;
        /// <summary>
        /// A single view model reused for both the init and show-info publications. Each publish
        /// overwrites its identifier and data before sending.
        /// </summary>
        private CasinoBonusBLViewDtoModel _casinoBonusViewDto = new CasinoBonusBLViewDtoModel();
        /// <summary>
        /// The tuple last published by the additional-chips path or the auto-show path.
        /// </summary>
        private Tuple<ChipsDtoModel, CasinoBonusBLInfoModel> _chipsAndInfoModel;
        /// <summary>
        /// Game type taken from the init message. InitCasinoBonusData passes it to
        /// GetCasinoBonusFullConfig, so it must be set before any data load.
        /// </summary>
        private string gameType;

        private static readonly Logger Log = LogManager.Default.GetLogger("CasinoBonusBLController");

        public CasinoBonusBLController(UIFactory uiFactory, IOverlayFactory overlayFactory,
            IEventBusService eventBusService, ICasinoBonusBLService casinoBonusService, IChipsService chipsService,
            IMiniGameServiceApi miniGameServiceApi, IThreadEnvironment threadEnvironment)
            : base(uiFactory, overlayFactory)
        {
            _eventBusService = eventBusService;
            _miniGameServiceApi = miniGameServiceApi;
            _casinoBonusService = casinoBonusService;
            _chipsService = chipsService;
            _threadEnvironment = threadEnvironment;
        }

        protected override void OnInitialize()
        {
            // Component and view channels feed in here; every handler publishes its results on the
            // CasinoBonusBL channel or the slot activities channel.
            Subscriptions.Add(_eventBusService.Subscribe<Tuple<CasinoBonusGameParams, string>>("BRITEVEX.Machines.Slots.CasinoBonus.BonusComponent",
                "InitCasinoBonusResource", OnInit));
            Subscriptions.Add(_eventBusService.SubscribeSimple("BRITEVEX.Machines.Slots.CasinoBonus.BonusComponent",
                "CasinoBonusInfoButtonPressed", OnShowInfo));
            Subscriptions.Add(_eventBusService.SubscribeSimple("BRITEVEX.Machines.Slots.CasinoBonus.BonusComponent",
                "HideCasinoBonus", OnHideInfo));
            Subscriptions.Add(_eventBusService.SubscribeSimple("StartSlotAnimationComponent",
                "TryToRestoreCasinoBonusEvent", OnTryToRestoreCasinoBonus));
            Subscriptions.Add(_eventBusService.Subscribe<int>("BRITEVEX.Machines.Slots.CasinoBonus.BonusComponent",
                "AutoShowCasinoBonusStart", OnAutoShowCasinoBonusStart));
            // The mini-game service delivers the sku id as a plain object, so
            // OnBonusInMiniGameGiven parses its string form.
            Subscriptions.Add(_eventBusService.Subscribe<object>("BRITEVEX.MiniGameService",
                "OneClickMiniGameBonusGiven", OnBonusInMiniGameGiven));
            Subscriptions.Add(_eventBusService.Subscribe<string[]>("BRITEVEX.CasinoBonusView",
                "OnPlayDelegate", OnPlay));
            Subscriptions.Add(_eventBusService.SubscribeSimple("BRITEVEX.CasinoBonusView",
                "CasinoBonusAdditionalChipsShowed", OnCasinoBonusAdditionalChipsShowed));
        }

        /// <summary>
        /// Both public entry points hand the open work to the thread environment instead of running
        /// it inline. The resulting task is not awaited here.
        /// </summary>
        public void OnCasinoBonusOpenBonusByGuid(InitBonusGameDto bonus)
        {
            _threadEnvironment.MarshalAsync(() => OpenCasinoBonusByGuid(bonus.Identifier, bonus.Guid));
        }

        public void OnOpenCasinoBonus(CasinoBonusGameParams identifier)
        {
            _threadEnvironment.MarshalAsync(() => OpenCasinoBonus(identifier));
        }

        private void OnInit(Tuple<CasinoBonusGameParams, string> initData)
        {
            // Item2 is stored before Init runs because InitCasinoBonusData needs it for the config
            // lookup.
            gameType = initData.Item2;
            Init(initData.Item1);
        }

        /// <summary>
        /// Loads chips state, bonus state and config in that order and stops at the first failure,
        /// returning CasinoBonusBLDataModel.Empty. A dead controller after an await returns Empty
        /// silently. A null service result is logged and shows the error popup. backToLobby decides
        /// whether closing that popup sends the player to the lobby.
        /// </summary>
        private async Task<CasinoBonusBLDataModel> InitCasinoBonusData(string id, bool backToLobby)
        {
            ChipsDtoModel chipsDto = await _chipsService.GetState(id);
            if (!IsControllerAlive)
            {
                return CasinoBonusBLDataModel.Empty;
            }
            if (chipsDto == null)
            {
                Log.Warn("_chipsService.GetState -> chipsDto == null");
                ShowErrorPopupAndEnableInfoButton(backToLobby);
                return CasinoBonusBLDataModel.Empty;
            }

            CasinoBonusBLInfoModel casinoBonus = await _casinoBonusService.GetCasinoBonusState(id);
            if (!IsControllerAlive)
            {
                return CasinoBonusBLDataModel.Empty;
            }
            if (casinoBonus == null)
            {
                Log.Warn("_casinoBonusService.GetCasinoBonusState -> casinoBonus == null");
                ShowErrorPopupAndEnableInfoButton(backToLobby);
                return CasinoBonusBLDataModel.Empty;
            }
            CasinoBonusBLConfigModel casinoBonusConf = 
                await _casinoBonusService.GetCasinoBonusFullConfig(gameType);
            if (!IsControllerAlive)
            {
                return CasinoBonusBLDataModel.Empty;
            }
            if (casinoBonusConf == null)
            {
                Log.Warn("_casinoBonusService.GetCasinoBonusFullConfig -> casinoBonusConf == null");
                ShowErrorPopupAndEnableInfoButton(backToLobby);
                return CasinoBonusBLDataModel.Empty;
            }
            // The bonus chip value is the average bet times the multiplier. For example, an
            // average bet of 50 and a multiplier of 4 gives 200. It is written into the fetched
            // bonus state before wrapping.
            casinoBonus.ChipsValue = chipsDto.AverageBet * casinoBonus.Multiplier;
            return new CasinoBonusBLDataModel(chipsDto, casinoBonus, casinoBonusConf);
        }

        /// <summary>
        /// Because this is async void, callers continue without waiting for the popup. The info
        /// button is re-enabled only after the popup task completes, and only if the controller is
        /// still alive.
        /// </summary>
        private async void ShowErrorPopupAndEnableInfoButton(bool navigateToLobby)
        {
            await ShowGenericErrorPopup(navigateToLobby);
            if (!IsControllerAlive)
            {
                return;
            }
            _eventBusService.PublishSimple("BRITEVEX.CasinoBonusBL", "EnableInfoButton");
        }

        /// <summary>
        /// Shows the connection-lost popup, which always leads to the lobby once closed. The
        /// handler unsubscribes itself first, so a later Closed event does not navigate again.
        /// </summary>
        private Task ShowInternetErrorPopup()
        {
            IConnectionLostPopup internetErrorPopup = UIFactory.CreateAndInitialize<ConnectionLostPopup>()
                .SetLocalConnectionErrorText();
            // Declared as null first so the lambda can refer to itself when it unsubscribes.
            Action<OperationResult<Monosyne.Unit>> navigateToLobbyDelegate = null;
            navigateToLobbyDelegate = _ =>
            {
                internetErrorPopup.Closed -= navigateToLobbyDelegate;
                NavigateToLobby();
            };
            internetErrorPopup.Closed += navigateToLobbyDelegate;
            return this.CreateAndShowPopup(() => internetErrorPopup);
        }

        private void NavigateToLobby()
        {
            _eventBusService.PublishSimple("BRITEVEX.CasinoBonusBL", "BackToLobby");
        }

        private Task ShowGenericErrorPopup(bool navigateToLobby)
        {
            // Unlike the connection popup, lobby navigation is attached only when navigateToLobby
            // is true. Init passes true to InitCasinoBonusData and OnShowInfo passes false.
            GenericErrorPopup genericErrorPopup = UIFactory.CreateAndInitialize<GenericErrorPopup>();
            if (navigateToLobby)
            {
                Action<OperationResult<GenericPopupResult>> navigateToLobbyDelegate = null;
                navigateToLobbyDelegate = _ =>
                {
                    genericErrorPopup.Closed -= navigateToLobbyDelegate;
                    NavigateToLobby();
                };
                genericErrorPopup.Closed += navigateToLobbyDelegate;
            }
            return this.CreateAndShowPopup(() => genericErrorPopup);
        }

        private async void Init(CasinoBonusGameParams identifier)
        {
            _identifier = identifier;
            // Passing true means a failure during the first load sends the player to the lobby
            // after the error popup.
            CasinoBonusBLDataModel casinoBonusDto = await InitCasinoBonusData(identifier.GameId, true);
            // Empty is a shared sentinel, so a failed load is detected by comparing against it.
            if (casinoBonusDto == CasinoBonusBLDataModel.Empty || !IsControllerAlive)
            {
                return;
            }
            _casinoBonusViewDto.identifier = _identifier;
            _casinoBonusViewDto.casinoBonusData = casinoBonusDto;
            _eventBusService.Publish("BRITEVEX.CasinoBonusBL", "InitCasinoBonusViewResource", _casinoBonusViewDto);
        }

        protected override void OnDispose()
        {
            Subscriptions.DisposeAll();
            Subscriptions.Clear();
            // The controller also disposes the bonus service it received in its constructor, so it
            // ends that service's lifetime along with its own.
            _casinoBonusService.Dispose();
        }

        protected override void OnStop()
        {
        }

        protected override void OnStart()
        {
        }

        private async void OnShowInfo()
        {
            // Passing false means a failure here shows the error popup but keeps the player in the
            // game.
            CasinoBonusBLDataModel casinoBonusDto = await InitCasinoBonusData(_identifier.GameId, false);
            if (casinoBonusDto == CasinoBonusBLDataModel.Empty || !IsControllerAlive)
            {
                return;
            }
            _casinoBonusViewDto.identifier = _identifier;
            _casinoBonusViewDto.casinoBonusData = casinoBonusDto;
            _eventBusService.Publish("BRITEVEX.CasinoBonusBL", "ShowInfo", _casinoBonusViewDto);
        }

        private void OnHideInfo()
        {
            _eventBusService.PublishSimple("BRITEVEX.CasinoBonusBL", "HideCasinoBonus");
        }

        /// <summary>
        /// Restores the bonus after the slot animation starts. A matching mini-game takes priority
        /// and opens the bonus with additional chips. Otherwise, a non-empty bonus list opens the
        /// first bonus, and an empty list publishes the close request.
        /// </summary>
        private async void OnTryToRestoreCasinoBonus()
        {
            bool hasMiniGame = await HasMiniGame();
            if (!IsControllerAlive)
            {
                return;
            }
            if (hasMiniGame)
            {
                OpenCasinoBonusWithAdditionalChips();
                _eventBusService.PublishSimple("BRITEVEX.CasinoBonusBL", "AddResourceHandler");
            }
            else
            {
                bool isCasinoBonus = await HasCasinoBonusOnStartGame();
                if (!IsControllerAlive)
                {
                    return;
                }
                if (isCasinoBonus)
                {
                    OnOpenCasinoBonus(CasinoBonusGameParams.Create(_identifier.GameId, _identifier.ResourceId));
                }
                else
                {
                    OnCloseCasinoBonus();
                }
            }
        }

        /// <summary>
        /// Returns true on the first mini-game info whose featureId equals the current GameId. Each
        /// info object is turned into a string and parsed as JSON. A NoResponseException shows the
        /// connection-lost popup and yields false; other exceptions propagate to the awaiting
        /// handler.
        /// </summary>
        private async Task<bool> HasMiniGame()
        {
            try
            {
                MiniGameServiceApiDescriptionDto miniGameServiceDescription =
                    await _miniGameServiceApi.GetMiniGameInfos(ChooseMiniGame);
                if (!IsControllerAlive)
                {
                    return false;
                }
                // With no games array there is nothing to match, so this counts as having no
                // mini-game.
                if (miniGameServiceDescription.games == null)
                {
                    return false;
                }

                foreach (MiniGamesInfoDto gameInfo in miniGameServiceDescription.games)
                {
                    OneClickMiniGame.API.OneClickMiniGameInfosDto miniGameInfo =
                        JsonConvert.DeserializeObject<OneClickMiniGame.API.OneClickMiniGameInfosDto>
                        (gameInfo.info.ToString());
                    if (miniGameInfo.featureId != null && miniGameInfo.featureId == _identifier.GameId)
                    {
                        return true;
                    }
                }
            }
            catch (NoResponseException networkEx)
            {
                await ShowInternetErrorPopup();
            }
            return false;
        }

        /// <summary>
        /// True when the bonus service lists at least one bonus for the game. Also returns false if
        /// the controller died during the await.
        /// </summary>
        private async Task<bool> HasCasinoBonusOnStartGame()
        {
            string[] casinoBonus = await _casinoBonusService.GetCasinoBonusList(_identifier.GameId);
            if (!IsControllerAlive)
            {
                return false;
            }
            return casinoBonus.Length != 0;
        }

        private void OnCloseCasinoBonus()
        {
            _eventBusService.PublishSimple("BRITEVEX.Machines:SlotActivities", "CloseSicBo");
        }

        /// <summary>
        /// Reads the new chips and the new bonus, each before calling that service's SyncData, and
        /// publishes both as one tuple. Keep each read before its sync call, since the tuple is
        /// built from what those reads returned.
        /// </summary>
        private void OpenCasinoBonusWithAdditionalChips()
        {
            ChipsDtoModel chipsDto = _chipsService.GetNewChips().Clone();
            _chipsService.SyncData();
            CasinoBonusBLInfoModel casinoBonusDtoModel = _casinoBonusService.GetNewCasinoBonus();
            _casinoBonusService.SyncData();
            _chipsAndInfoModel = new Tuple<ChipsDtoModel, CasinoBonusBLInfoModel>(chipsDto, casinoBonusDtoModel);
            _eventBusService.Publish("BRITEVEX.CasinoBonusBL", "OpenCasinoBonusWithAdditionalChips",
                _chipsAndInfoModel);
        }

        /// <summary>
        /// If a mini-game matches or the chip total equals ChipsCountWithoutMiniGame, the bonus
        /// opens with additional chips. Otherwise, AutoShowInfo decides whether to show or close.
        /// </summary>
        private async void OnAutoShowCasinoBonusStart(int resourceId)
        {
            bool hasMiniGame = await HasMiniGame();
            if (!IsControllerAlive)
            {
                return;
            }
            if (hasMiniGame || IsWonCasinoBonusWithoutMiniGame())
            {
                OpenCasinoBonusWithAdditionalChips();
                _eventBusService.PublishSimple("BRITEVEX.CasinoBonusBL", "AddResourceHandler");
            }
            else
            {
                AutoShowInfo();
            }
        }

        private void OnCloseAutoShow()
        {
            _eventBusService.PublishSimple("BRITEVEX.Machines:SlotActivities", "CloseSicBo");
        }

        /// <summary>
        /// Runs after the view has shown the additional chips. A win without a mini-game opens the
        /// bonus directly with showAppearing false. Otherwise, the choose-minigame mini-game starts
        /// for this game; int.Parse throws if GameId is not numeric.
        /// </summary>
        private async void OnCasinoBonusAdditionalChipsShowed()
        {
            if (IsWonCasinoBonusWithoutMiniGame())
            {
                await OpenCasinoBonus(_identifier, false);
            }
            else
            {
                MiniGameEventData miniGameEventData = new MiniGameEventData(string.Empty,
                    int.Parse(_identifier.GameId), ChooseMiniGame);
                _eventBusService.Publish("BRITEVEX.MiniGameService", "StartMinigameByType", miniGameEventData);
            }
        }

        private async void OnBonusInMiniGameGiven(object skuId)
        {
            // A non-numeric sku id makes int.Parse throw. Only CasinoBonusSkuId opens the bonus,
            // and any other sku id is ignored.
            if (int.Parse(skuId.ToString()) == CasinoBonusSkuId)
            {
                await OpenCasinoBonus(_identifier, false);
            }
        }

        /// <summary>
        /// Opens only the first guid the service lists. An empty list does nothing and publishes
        /// nothing.
        /// </summary>
        private async Task OpenCasinoBonus(CasinoBonusGameParams identifier, bool showAppearing = true)
        {
            string[] casinoBonus = await _casinoBonusService.GetCasinoBonusList(identifier.GameId);
            if (!IsControllerAlive)
            {
                return;
            }
            if (casinoBonus.Length != 0)
            {
                await OpenCasinoBonusByGuid(identifier, casinoBonus[0], showAppearing);
            }
        }

        /// <summary>
        /// Fills a fresh open-by-guid model step by step and publishes it only if the controller
        /// survives every await. A NullReferenceException, for example from a null bonus when
        /// GameType is read, is handled like a lost connection: it shows the connection popup,
        /// which leads to the lobby.
        /// </summary>
        private async Task OpenCasinoBonusByGuid(CasinoBonusGameParams bonusParams, string gameGuid, bool showAppearing = true)
        {
            try
            {
                _casinoBonusBLOpenByGuidDto = new CasinoBonusBLOpenByGuidDtoModel();
                _casinoBonusBLOpenByGuidDto.resourceId = bonusParams.ResourceId;
                _casinoBonusBLOpenByGuidDto.gameGuid = gameGuid;
                _casinoBonusBLOpenByGuidDto.showAppearing = showAppearing;
                // Chips state is fetched by ResourceId, not GameId. The awaited result is not
                // used; the chips come from GetNewChips on the next step.
                await _chipsService.GetState(bonusParams.ResourceId.ToString());
                if (!IsControllerAlive)
                {
                    return;
                }
                _casinoBonusBLOpenByGuidDto.chipsDtoModel = _chipsService.GetNewChips();
                CasinoBonusBLBonusInfoModel bonusBLInfoModel = 
                    await _casinoBonusService.GetCasinoBonus(gameGuid);
                _casinoBonusBLOpenByGuidDto.casinoBonusBLBonusInfoModel = bonusBLInfoModel;
                if (!IsControllerAlive)
                {
                    return;
                }
                CasinoBonusBLConfigModel casinoBonusConf = await _casinoBonusService
                    .GetCasinoBonusFullConfig(_casinoBonusBLOpenByGuidDto.casinoBonusBLBonusInfoModel.GameType);
                _casinoBonusBLOpenByGuidDto.casinoBonusBLConfigModel = casinoBonusConf;
                if (!IsControllerAlive)
                {
                    return;
                }
                _eventBusService.Publish("BRITEVEX.CasinoBonusBL", "OpenCasinoBonusByGuid", _casinoBonusBLOpenByGuidDto);
            } 
            catch (NullReferenceException ex)
            {
                await ShowInternetErrorPopup();
            }
        }

        private async void OnPlay(string[] data)
        {
            await Play(data);
        }

        private bool IsWonCasinoBonusWithoutMiniGame()
        {
            // Exact comparison: only a total equal to ChipsCountWithoutMiniGame counts, so a total
            // one chip above or below does not.
            return _chipsService.GetNewChips().Clone().TotalNumberOfChips == ChipsCountWithoutMiniGame;
        }

        /// <summary>
        /// Closes the auto-show when the chips service reports no new data, or when the state load
        /// returns null. Otherwise, it pushes the loaded average bet into the service before
        /// reading the new chips. It then repeats the read-then-sync order of
        /// OpenCasinoBonusWithAdditionalChips and publishes the tuple for the auto-show view.
        /// </summary>
        private async void AutoShowInfo()
        {
            if (!_chipsService.HasNewData())
            {
                OnCloseAutoShow();
                return;
            }
            ChipsDtoModel chipsServiceModel = await _chipsService.GetState(_identifier.GameId);
            if (!IsControllerAlive)
            {
                return;
            }
            if (chipsServiceModel == null)
            {
                Log.Warn("_chipsService.GetState -> chipsServiceModel == null");
                OnCloseAutoShow();
                return;
            }
            _chipsService.SetAverageBet(chipsServiceModel.AverageBet);
            ChipsDtoModel chipsDto = _chipsService.GetNewChips().Clone();
            _chipsService.SyncData();
            CasinoBonusBLInfoModel casinoBonusDtoModel = _casinoBonusService.GetNewCasinoBonus();
            _casinoBonusService.SyncData();
            _chipsAndInfoModel = new Tuple<ChipsDtoModel, CasinoBonusBLInfoModel>(chipsDto, casinoBonusDtoModel);
            _eventBusService.Publish("BRITEVEX.CasinoBonusBL", "AutoShowCasinoBonusStart", _chipsAndInfoModel);
        }

        /// <summary>
        /// Plays the bonus the service currently holds and passes the view's data through
        /// unchanged. Nothing awaits the calling OnPlay, so failures here never reach the event bus
        /// sender.
        /// </summary>
        private async Task Play(string[] data)
        {
            // The guid comes from the service's current bonus info, not from the event data.
            CasinoBonusBLBonusInfoModel casinoBonusInfo = _casinoBonusService.GetCasinoBonusInfo();
            CasinoBonusBLResultModel playModel =
                await _casinoBonusService.PlayCasinoBonus(casinoBonusInfo.Guid, data);
            if (!IsControllerAlive)
            {
                return;
            }
            // The result is published under the same event name that triggered the play, but on
            // the BRITEVEX.CasinoBonusBL channel.
            _eventBusService.Publish("BRITEVEX.CasinoBonusBL", "OnPlayDelegate", playModel);
        }
    }
}
