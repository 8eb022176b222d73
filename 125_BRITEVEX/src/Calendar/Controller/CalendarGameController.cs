/*
 * Runs a calendar feature inside a slot screen. On init it checks for a pending mini-game, loads
 * two tagged asset bundles, fetches the calendar state and reads an average total bet. When a
 * button or mini-game event arrives, it opens a child CalendarController. Event-bus handlers
 * registered in OnInitialize and a balance handler attached in OnStart all write to one shared
 * CalendarModel, which InitCalendar replaces and the show path reads. Most async paths check
 * IsControllerAlive after an await and stop once the controller is gone. Failed state, asset or
 * chips requests end in a support popup and, when asked for, a CalendarErrorOccured event.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using ApiCommunication.Network;
using Autofac;
using Core;
using EventBus;
using EventBus.Extensions;
using EventBus.Extensions.RemoteApi;
using Monosyne.Ext;
using SF.Common.Controllers;
using SF.Common.Controllers.Infra;
using SF.Common.Logging;
using SF.Common.UI;
using SF.Common.Utils;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Calendar.API.Dto;
using BRITEVEX.Chips.Api.Service;
using BRITEVEX.Calendar.Model;
using BRITEVEX.Calendar.Service;
using BRITEVEX.Chips.Api.Model;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.EventBusExtensions.Events.Minigame;
using BRITEVEX.EventBusExtensions.Params;
using BRITEVEX.MiniGameService.API;
using BRITEVEX.MiniGameService.API.Model.Dto;
using BRITEVEX.Payments.API.Model;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.SecondCurrency.API;
using BRITEVEX.SecondCurrency.API.Enum;
using BRITEVEX.TextResources;

namespace BRITEVEX.Calendar.Controller
{
    public class CalendarGameController : ControllerBase
    {
        /// <summary>
        /// WaitForLoadingResources polls this many times, and each poll waits RetryDelayDuration
        /// milliseconds first. So 10 × 2000 ms means it gives up about 20 seconds after any load it
        /// started has finished.
        /// </summary>
        private const int RetryCount = 10;
        private const int RetryDelayDuration = 2000;

        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger("CalendarGameController");

        private readonly IEventBusService _eventBusService;
        private readonly IOverlayFactory _overlayFactory;
        private readonly IRemoteAssetsHandler _assetsHandler;
        private readonly ControllerFactory _controllerContext;
        private readonly CalendarService _calendarService;
        private readonly GenericCommandProxy _commandProxy;
        private readonly ISecondCurrencyBalanceService _balanceService;
        private readonly IMiniGameServiceApi _miniGameServiceApi;
        private readonly IChipsService _chipsService;

        /// <summary>
        /// Replaced in InitCalendar from the init data, with FunPoints kept as the fallback.
        /// Balance changes in any other currency are ignored by FunPointsBalanceChanged.
        /// </summary>
        private CurrencyId _storeCurrency = CurrencyId.FunPoints;
        private CalendarModel _calendarModel;
        private string _calendarId;
        private int _skinIndex;
        /// <summary>
        /// A value of 0 means it is unknown or the key was missing. CheckIfAverageTotalBetAvailable
        /// republishes only non-zero values.
        /// </summary>
        private double _averageTotalBet;
        private int _skinId;
        private string _averageTotalBetKey;
        /// <summary>
        /// A new source is made for each child calendar controller, and its token goes into that
        /// child's creation. GetCalendarState cancels it when a state fetch fails with a popup.
        /// </summary>
        private CancellationTokenSource _calendarControllerCancellationTokenSource;
        /// <summary>
        /// Set only by the store event and copied into the child's parameters when the child is
        /// created, so later updates do not reach a child that already exists.
        /// </summary>
        private double _minFunPointsPrice;
        /// <summary>
        /// True while LoadCalendarResources runs, so WaitForLoadingResources does not start a
        /// second load. An early return when the controller dies leaves it true.
        /// </summary>
        private bool _resourcesAreLoading;
        private string _calendarResourceTag;
        private string _monthResourceTag;
        private bool _isLeapYear;
        /// <summary>
        /// Holds every event-bus subscription made in OnInitialize, and OnDispose disposes them all
        /// together.
        /// </summary>
        private readonly List<IDisposable> _subscriptions = new List<IDisposable>();

        public CalendarGameController(IEventBusService eventBusService,
                                      IOverlayFactory overlayFactory,
                                      IRemoteAssetsHandler assetsHandler,
                                      CalendarService calendarService,
                                      GenericCommandProxy commandProxy,
                                      ControllerFactory controllerContext,
                                      ISecondCurrencyBalanceService balanceService,
                                      IMiniGameServiceApi miniGameServiceApi,
                                      IChipsService chipsService)
        {
            _eventBusService = eventBusService;
            _overlayFactory = overlayFactory;
            _assetsHandler = assetsHandler;
            _calendarService = calendarService;
            _commandProxy = commandProxy;
            _controllerContext = controllerContext;
            _balanceService = balanceService;
            _miniGameServiceApi = miniGameServiceApi;
            _chipsService = chipsService;
        }

        /// <summary>
        /// Runs as async void, so the caller cannot await it. The model is created fresh, and then
        /// the steps run in order: restore the mini-game, load assets, fetch state silently, read
        /// the average bet.
        /// </summary>
        public async void InitCalendar(CalendarInitDataDto initData)
        {
            _calendarModel = new CalendarModel();
            _calendarId = initData.CalendarId;
            _skinId = initData.SkinId;
            _averageTotalBetKey = initData.AverageTotalBetKey;

            _calendarResourceTag = initData.CalendarResourceTag;
            _monthResourceTag = initData.MonthResourceTag;
            _skinIndex = initData.SkinIndex;
            _isLeapYear = initData.IsLeapYear;

            int givenValue = initData.StoreCurrencyId;
            // Enum.TryParse accepts numeric strings even when no member has that value. For
            // example, 999 parses, the IsDefined check rejects it, and the currency falls back to
            // FunPoints.
            if (!Enum.TryParse(givenValue.ToString(), out _storeCurrency) || !Enum.IsDefined(typeof(CurrencyId), _storeCurrency))
            {
                _storeCurrency = CurrencyId.FunPoints;
            }

            await CheckForRestoredMiniGame(initData.MiniGameId, initData.MiniGameSkinId);
            await LoadCalendarResources();
            // At startup a failed fetch shows no popup and does not return to the lobby. It only
            // leaves StateIsAvailable false, and the next ShowCalendar tries again.
            await UpdateCalendarState(false, false);
            await UpdateAverageTotalBet();
        }

        private async Task UpdateAverageTotalBet()
        {
            Log.Info("CalendarGameController - UpdateAverageTotalBet from Chips service");

            var keysToRequest = new List<string> { _averageTotalBetKey };
            var data = await _chipsService.GetRawDataByNativeName(keysToRequest.ToArray(), _skinId, false);
            // A null response or null data logs an error and shows a popup that returns to the
            // lobby. _averageTotalBet keeps whatever value it held before.
            if (data?.Data == null)
            {
                Log.Error(LogCategory.Feature, "CalendarGameController - there is no AverageTotalBet from Chips service with key " + _averageTotalBetKey);
                OnChipServiceUnavailable();
                return;
            }

            // The response came back but lacks the key: the bet resets to 0 and nothing is
            // published, so listeners keep the last value they received.
            if (!data.Data.ContainsKey(_averageTotalBetKey))
            {
                _averageTotalBet = 0;
                return;
            }

            _averageTotalBet = Convert.ToDouble(data.Data[_averageTotalBetKey]);
            _eventBusService.Publish("BRITEVEX.Calendar", "BRITEVEX.CalendarAverageTotalBetUpdated", _averageTotalBet);
        }

        private async Task CheckForRestoredMiniGame(string miniGameId, int miniGameSkinId)
        {
            try
            {
                // Only NoResponseException is caught below, so any other exception leaves this
                // method and InitCalendar.
                var miniGameInfos = await _miniGameServiceApi.GetMiniGameInfos(miniGameId);
                if (!IsControllerAlive)
                {
                    return;
                }

                // Only the first game is used. Its data is stored in the model, and then
                // StartMiniGameAnim is published, which OnStartMiniGameAnim handles by opening the
                // calendar with a lobby return on error.
                if (miniGameInfos.games != null && miniGameInfos.games.Length > 0)
                {
                    var firstGame = miniGameInfos.games.First();
                    var miniGameEventData = new MiniGameEventData(firstGame.gameId, miniGameSkinId, firstGame.type);
                    OnMiniGameRewardAvailable(miniGameEventData);
                    _eventBusService.Publish("BRITEVEX.Calendar", "BRITEVEX.StartMiniGameAnim", true);
                }
                else
                {
                    // An empty or null games list tells listeners the restored mini-game is gone.
                    _eventBusService.PublishSimple("BRITEVEX.Calendar", "BRITEVEX.RestoredMiniGameUnavailable");
                }
            }
            catch (NoResponseException)
            {
                // OnMiniGameFailed handles this event by showing the mini-game error popup and
                // returning to the lobby.
                _eventBusService.PublishSimple("BRITEVEX.Calendar", "BRITEVEX.FailedMiniGameAnim");
            }
        }

        /// <summary>
        /// The calendar tag and then the month tag are requested one after the other, and both are
        /// tied to DisposeToken. Only when both succeed is ResourcesAreReady set and the loaded
        /// event published. A failure is only logged.
        /// </summary>
        public async Task LoadCalendarResources()
        {
            _resourcesAreLoading = true;
            var calendarResourcesLoaded = await _assetsHandler.RequestAndWait(_calendarResourceTag, DisposeToken);
            if (!IsControllerAlive)
            {
                return;
            }

            var monthResourcesLoaded = await _assetsHandler.RequestAndWait(_monthResourceTag, DisposeToken);
            if (!IsControllerAlive)
            {
                return;
            }

            // Both requests are always awaited, even when the first one fails, before the results
            // are checked together.
            if (!calendarResourcesLoaded || !monthResourcesLoaded)
            {
                Log.Error("Calendar assets are not loaded");
            }
            else
            {
                _calendarModel.ResourcesAreReady = true;
                _eventBusService.Publish("BRITEVEX.Calendar", "BRITEVEX.CalendarAssetsAreLoaded", true);
            }

            _resourcesAreLoading = false;
        }

        protected override void OnInitialize()
        {
            _subscriptions.Add(_eventBusService.Subscribe<bool>("BRITEVEX.Calendar", "BRITEVEX.CalendarButtonPressed", OnCalendarButtonPressed));
            _subscriptions.Add(_eventBusService.Subscribe<MiniGameEventData>("BRITEVEX.Collections", "BRITEVEX.CollectionsMiniGameRewardAvailable", OnMiniGameRewardAvailable));
            _subscriptions.Add(_eventBusService.Subscribe<bool>("BRITEVEX.Calendar", "BRITEVEX.StartMiniGameAnim", OnStartMiniGameAnim));
            _subscriptions.Add(_eventBusService.Subscribe<MiniGameEventData>("BRITEVEX.MiniGameService", "OneClickMiniGameEnded", OnMiniGameEnded));
            _subscriptions.Add(_eventBusService.SubscribeSimple("BRITEVEX.Calendar", "BRITEVEX.FailedMiniGameAnim", OnMiniGameFailed));
            _subscriptions.Add(_eventBusService.Subscribe<bool>("BRITEVEX.InGameStoreTopic", "BRITEVEX.InGameStoreClosed", OnStoreClosed));
            _subscriptions.Add(_eventBusService.Subscribe<double>("BRITEVEX.InGameStoreTopic", "BRITEVEX.MinFunPointsPrice", SetMinFunPointsPrice));
            _subscriptions.Add(_eventBusService.SubscribeSimple("BRITEVEX.Calendar", "BRITEVEX.CheckIfAverageTotalBetAvailable", CheckIfAverageTotalBetAvailable));
        }

        /// <summary>
        /// Answers a query event by re-sending the cached bet. A stored 0 is never sent.
        /// </summary>
        private void CheckIfAverageTotalBetAvailable()
        {
            if (_averageTotalBet != 0)
            {
                _eventBusService.Publish("BRITEVEX.Calendar", "BRITEVEX.CalendarAverageTotalBetUpdated", _averageTotalBet);
            }
        }

        private async void OnMiniGameFailed()
        {
            await ShowErrorPopup(true, AppResources.MiniGame_ErrorPopup_Text);
        }

        /// <summary>
        /// The balance handler is attached only while the controller is started, and OnStop
        /// detaches it again.
        /// </summary>
        protected override void OnStart()
        {
            if (IsControllerAlive)
            {
                _balanceService.OnBalanceChanged += FunPointsBalanceChanged;
            }
        }

        /// <summary>
        /// Events for other currencies are dropped first. The model is null until InitCalendar
        /// runs, which is why it is checked.
        /// </summary>
        private void FunPointsBalanceChanged(double balance, CurrencyId currencyId, BalanceUpdateType updateType)
        {
            if (currencyId != _storeCurrency)
            {
                return;
            }

            if (IsControllerAlive && _calendarModel != null)
            {
                _calendarModel.UpdateFunPointsBalance(balance, updateType);
                //if it`s MiniGameMode then view is not ready to updateFunPoints yet
                if (_calendarModel.AvailableMiniGameData == null)
                {
                    _eventBusService.PublishSimple("BRITEVEX.Calendar", "BRITEVEX.CalendarFunPointsBalanceUpdate");
                }
            }
        }

        /// <summary>
        /// A failed purchase does nothing. SavePreviousSpecialDays runs before the refresh, so
        /// whatever it keeps comes from the state before the purchase. The refresh shows a popup
        /// and returns to the lobby on error.
        /// </summary>
        private async void OnStoreClosed(bool wasSuccessfulPurchase)
        {
            if (wasSuccessfulPurchase)
            {
                _calendarModel.SavePreviousSpecialDays();
                await UpdateCalendarState(true, true);
                if (IsControllerAlive && _calendarModel.StateIsAvailable)
                {
                    _eventBusService.Publish("BRITEVEX.Calendar", "BRITEVEX.CalendarAfterPurchase", _calendarModel);
                }
            }
        }

        protected override void OnStop()
        {
            _balanceService.OnBalanceChanged -= FunPointsBalanceChanged;
        }

        /// <summary>
        /// Only subscriptions are released here, because the balance handler is removed in OnStop.
        /// </summary>
        protected override void OnDispose()
        {
            _subscriptions.DisposeAll();

            _subscriptions.Clear();
        }

        /// <summary>
        /// On success the flag is set, the state is applied, and the current store-currency balance
        /// is re-applied with the Default update type. On a null state only the flag is cleared,
        /// and earlier model data stays in place.
        /// </summary>
        private async Task UpdateCalendarState(bool shouldShowErrorPopup, bool shouldBackToLobbyOnError)
        {
            var state = await GetCalendarState(shouldShowErrorPopup, shouldBackToLobbyOnError);
            if (!IsControllerAlive)
            {
                return;
            }

            if (state != null)
            {
                _calendarModel.StateIsAvailable = true;
                _calendarModel.UpdateCalendarState(state);
                _calendarModel.UpdateFunPointsBalance(_balanceService.GetCurrencyBalance(_storeCurrency), BalanceUpdateType.Default);
            }
            else
            {
                _calendarModel.StateIsAvailable = false;
            }
        }

        /// <summary>
        /// The bool payload is ignored. Passing false means a failed fetch shows a popup but keeps
        /// the player in the slot.
        /// </summary>
        private async void OnCalendarButtonPressed(bool obj)
        {
            await ShowCalendar(false);
        }

        /// <summary>
        /// State is fetched again on every open. If it is unavailable, CalendarClosed is published.
        /// If assets are not ready, the wait path takes over, and that path also ends in
        /// PrepareCalendar.
        /// </summary>
        private async Task ShowCalendar(bool shouldBackToLobbyOnError)
        {
            await UpdateCalendarState(true, shouldBackToLobbyOnError);
            if (!IsControllerAlive)
            {
                return;
            }

            if (!_calendarModel.StateIsAvailable)
            {
                _eventBusService.PublishSimple("BRITEVEX.Calendar", "BRITEVEX.CalendarClosed");
                return;
            }

            if (!_calendarModel.ResourcesAreReady)
            {
                await WaitForLoadingResources();
            }
            else
            {
                await PrepareCalendar();
            }
        }

        /// <summary>
        /// The bet is refreshed first because the child's parameters copy _averageTotalBet at
        /// creation. If the chips call fails, the popup starts but the child is still created.
        /// </summary>
        private async Task PrepareCalendar()
        {
            await UpdateAverageTotalBet();
            await CreateCalendarController<CalendarController>();
        }

        /// <summary>
        /// If no load is running, one is started and awaited in full before polling begins. If that
        /// load fails, the loop runs all 10 rounds (about 20 s) and then shows the error popup.
        /// </summary>
        private async Task WaitForLoadingResources()
        {
            if (!_resourcesAreLoading)
            {
                await LoadCalendarResources();
            }

            for (var i = 0; i < RetryCount; i++)
            {
                // The delay comes before the check, so even assets that are already loaded wait at
                // least 2000 ms before the calendar opens.
                await Task.Delay(RetryDelayDuration);
                if (!IsControllerAlive)
                {
                    return;
                }
                if (_calendarModel.ResourcesAreReady)
                {
                    await PrepareCalendar();
                    return;
                }
            }

            Log.Error("Calendar. Calendar resources are not ready on trying to show calendar, _calendarId = " + _calendarId);
            await ShowErrorPopup(true);
        }

        /// <summary>
        /// The parameters copy the current id, model, bet, minimum price, skin index and leap-year
        /// flag. The returned task comes from CreateAndAddController, and PrepareCalendar awaits
        /// it.
        /// </summary>
        private Task<OperationResult<bool>> CreateCalendarController<T>() where T : CalendarController
        {
            var parameters = new CalendarControllerParameters(_calendarId, _calendarModel, _averageTotalBet,
                _minFunPointsPrice, _skinIndex, _isLeapYear);

            _calendarControllerCancellationTokenSource = new CancellationTokenSource();

            return this.CreateAndAddController<T, bool>(_controllerContext,
                _overlayFactory,
                c => c.CreateEx<T, CalendarControllerParameters>(parameters),
                null,
                null,
                null,
                _calendarControllerCancellationTokenSource.Token);
        }

        /// <summary>
        /// Fed both by the collections topic and by CheckForRestoredMiniGame. New data overwrites
        /// any earlier mini-game data in the model.
        /// </summary>
        private void OnMiniGameRewardAvailable(MiniGameEventData miniGameData)
        {
            _calendarModel.UpdateMiniGameData(miniGameData);
        }

        /// <summary>
        /// With mini-game data pending, slot sound is stopped, the calendar opens with a lobby
        /// return on error, and the mini-game data and previous state are cleared once
        /// ShowCalendar's task completes. Otherwise FinishedMiniGameAnim tells listeners there is
        /// nothing to animate.
        /// </summary>
        private async void OnStartMiniGameAnim(bool param)
        {
            if (_calendarModel?.AvailableMiniGameData != null)
            {
                _eventBusService.PublishSimple("InternalSlot", "ForceStopSound");
                await ShowCalendar(true);
                _calendarModel.ClearMiniGameData();
                _calendarModel.ClearPreviousState();
            }
            else
            {
                _eventBusService.Publish("BRITEVEX.Calendar", "BRITEVEX.FinishedMiniGameAnim", true);
            }
        }

        /// <summary>
        /// Order matters here. Special days are saved before the state refresh, and the balance
        /// refresh may fire FunPointsBalanceChanged. The game mania flag is then republished, and
        /// CalendarUpdated is sent only when the state came back.
        /// </summary>
        private async void OnMiniGameEnded(MiniGameEventData miniGameData)
        {
            _calendarModel.SavePreviousSpecialDays();
            await UpdateCalendarState(true, true);
            await _balanceService.RefreshBalance(BalanceUpdateType.Default);
            UpdateGameManiaState();
            if (IsControllerAlive && _calendarModel.StateIsAvailable)
            {
                _eventBusService.Publish("BRITEVEX.Calendar", "BRITEVEX.CalendarUpdated", _calendarModel);
            }
        }

        private void UpdateGameManiaState()
        {
            var gameManiaState = _calendarModel.HaveCurrentDayGameMania();
            _eventBusService.Publish("BRITEVEX.Calendar", "BRITEVEX.UpdateGameManiaStateForCurrentDay", gameManiaState);
        }

        /// <summary>
        /// The popup path needs all three conditions: the controller is alive, the state is null,
        /// and a popup was requested. The child's token is cancelled before the popup is awaited.
        /// </summary>
        private async Task<CalendarDto> GetCalendarState(bool shouldShowErrorPopup, bool shouldBackToLobbyOnError)
        {
            var state = await _calendarService.GetCalendarState(_calendarId);
            if (IsControllerAlive && state == null && shouldShowErrorPopup)
            {
                Log.Error("Calendar. Calendar getting state doesn't obtained from service, _calendarId = " + _calendarId);
                if (_calendarControllerCancellationTokenSource != null)
                {
                    _calendarControllerCancellationTokenSource.Cancel();
                }
                await ShowErrorPopup(shouldBackToLobbyOnError);
            }
            return state;
        }

        /// <summary>
        /// A null or empty body falls back to the calendar error text. CalendarErrorOccured is
        /// published only after the ContactSupport command finishes, and only if the controller is
        /// still alive and a lobby return was asked for.
        /// </summary>
        private async Task ShowErrorPopup(bool shouldBackToLobby, string popupBody = null)
        {
            if (string.IsNullOrEmpty(popupBody))
            {
                popupBody = AppResources.Calendar_ErrorPopup_Text;
            }

            var data = new ContactSupportBusCommandParams(ViewContext,
                new PopupTextDescriptor(AppResources.Popups_title_OopsWithDots,
                    popupBody, AppResources.Popups_btnName_Ok));
            await _commandProxy.Execute("ServicePopups", "ContactSupport", data);
            if (IsControllerAlive && shouldBackToLobby)
            {
                _eventBusService.PublishSimple("BRITEVEX.Calendar", "BRITEVEX.CalendarErrorOccured");
            }
        }

        /// <summary>
        /// Runs as async void, so UpdateAverageTotalBet returns at once without waiting for the
        /// popup to close.
        /// </summary>
        private async void OnChipServiceUnavailable()
        {
            await ShowErrorPopup(true, AppResources.SomethingWentWrong);
        }

        private void SetMinFunPointsPrice(double minFunPointsPrice)
        {
            _minFunPointsPrice = minFunPointsPrice;
        }
    }
}
