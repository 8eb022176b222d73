/*
 * Runs a month-by-month calendar popup: it creates a holder popup, loads twelve girl widgets from
 * a separate view, shows the pinned month, and wires up/down navigation, the store button and the
 * back button. Event bus subscriptions made in OnInitialize feed model updates, fun-points
 * balance, average total bet, store closing, payment popups and mini-game failures into the shown
 * month. A pointer animation that passes the end of the shown month switches to the next month
 * through PointerMovedToTheEnd and MonthOpened. The bool result is the holder popup's close
 * result, or false when a mini-game fails or the controller stops while the popup loads.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Core;
using EventBus.Extensions;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using SF.Common.UI.ViewContext;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.Calendar.API.Dto;
using BRITEVEX.Calendar.Model;
using BRITEVEX.Calendar.View;
using BRITEVEX.EventBusExtensions.Events.Minigame;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using BRITEVEX.Payments.API.Model;
using XLog;

namespace BRITEVEX.Calendar.Controller
{
    /// <summary>
    /// Completes with true only when the holder popup finishes without cancellation and reports
    /// true.
    /// </summary>
    public class CalendarController : UIControllerWithResultBase<bool>
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("CalendarController");

        private readonly string _calendarId;

        private readonly int _skinIndex;

        private readonly EventBus.IEventBusService _eventBusService;

        private CalendarPopup _calendarHolderPopup;

        private CalendarPopup _currentMonthPopup;

        /// <summary>
        /// Zero-based month index from 0 to 11, used to index _girls and
        /// CalendarUIConstants.DaysCountInMonth, while the model's months are one-based, hence the
        /// +1 and -1 conversions throughout.
        /// </summary>
        private int _activeMonthId;

        /// <summary>
        /// Pin day captured when the holder opens, and used as the pointer's starting day in
        /// OnCalendarUpdated.
        /// </summary>
        private int _activePinDayOfMonthId;

        private CalendarModel _calendarModel;

        private readonly double _averageTotalBet;

        private CalendarGirlView _calendarGirlView;

        /// <summary>
        /// Parent container of the first girl widget, passed to ShowMonth together with the month's
        /// girl.
        /// </summary>
        private ContainerNode _originalHolder;

        private WidgetNode[] _girls;

        /// <summary>
        /// Set when an update moves the pin into a month other than the shown one, so that
        /// MonthOpened animates the pointer on the newly shown month.
        /// </summary>
        private bool _isPointerMovingToNextMonth;

        /// <summary>
        /// Both the unavailable and the canceled mini-game events reach OnMiniGameFailed, and this
        /// flag makes only the first one publish and complete.
        /// </summary>
        private bool _miniGameFailed;

        /// <summary>
        /// True until the first AddCurrentMonth finishes with the controller alive; it selects the
        /// one-time popup setup and the store tooltip.
        /// </summary>
        private bool _firstTime;

        private double _minFunPointsPrice;

        private bool _isAverageTotalBetAvailable;

        /// <summary>
        /// Set when a mini-game start waits for the average total bet to become known.
        /// </summary>
        private bool _isMiniGameOnHold;

        private bool _isLeapYear;

        /// <summary>
        /// Keeps the button handlers from being attached twice by repeated
        /// SubscribesForCurrentMonth calls.
        /// </summary>
        private bool _isSubscribedOnButtons;

        public CalendarController(CalendarControllerParameters parameters, UIFactory uiFactory,
            IOverlayFactory overlayFactory, EventBus.IEventBusService eventBusService) : base(uiFactory, overlayFactory)
        {
            _calendarId = parameters.CalendarId;
            _calendarModel = parameters.CalendarModel;
            _averageTotalBet = parameters.AverageTotalBet;
            _eventBusService = eventBusService;
            _minFunPointsPrice = parameters.MinFunPointsPrice;
            _skinIndex = parameters.SkinIndex;
            _firstTime = true;
            _isLeapYear = parameters.IsLeapYear;
        }

        /// <summary>
        /// Disposables from OnInitialize, released all at once in OnDispose.
        /// </summary>
        private readonly List<IDisposable> _subscriptions = new List<IDisposable>();

        protected override void OnInitialize()
        {
            _subscriptions.Add(_eventBusService.Subscribe<MiniGameEventData>("BRITEVEX.MiniGameService", "OneClickMiniGameServiceUnavailable", OnMiniGameFailed));
            _subscriptions.Add(_eventBusService.Subscribe<MiniGameEventData>("BRITEVEX.MiniGameService", "OneClickMiniGameCanceled", OnMiniGameFailed));
            _subscriptions.Add(_eventBusService.Subscribe<CalendarModel>("BRITEVEX.Calendar", "BRITEVEX.CalendarUpdated", OnCalendarUpdated));
            _subscriptions.Add(_eventBusService.SubscribeSimple("BRITEVEX.Calendar", "BRITEVEX.CalendarFunPointsBalanceUpdate", OnFunPointsBalanceUpdated));
            _subscriptions.Add(_eventBusService.Subscribe<bool>("BRITEVEX.InGameStoreTopic", "BRITEVEX.InGameStoreClosed", OnStoreClosed));
            _subscriptions.Add(_eventBusService.Subscribe<double>("BRITEVEX.Calendar", "BRITEVEX.CalendarAverageTotalBetUpdated", OnAverageTotalBetUpdated));
            _subscriptions.Add(_eventBusService.Subscribe<PaymentPageType>("Payments.Popup", "PaymentPopupOpened", OnPaymentPopupOpened));
            _subscriptions.Add(_eventBusService.Subscribe<CalendarModel>("BRITEVEX.Calendar", "BRITEVEX.CalendarAfterPurchase", OnCalendarAfterPurchase));
        }

        protected override async void OnStart()
        {
            Log.Debug("Calendar. OnStart in CalendarController with _calendarId = " + _calendarId);

            _activeMonthId = 0;
            _miniGameFailed = false;
            // The holder popup loads asynchronously under StopToken, and the controller may stop
            // meanwhile, which the IsControllerAlive check below handles.
            _calendarHolderPopup = await UIFactory.CreateAsync<CalendarPopup, MultiSceneResourceAttribute>(true, _skinIndex, StopToken);
            if (IsControllerAlive)
            {
                Complete(await CreateAndShowCalendar());
            }
            else
            {
                Complete(false);
            }
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
            _subscriptions.DisposeAll();
            _subscriptions.Clear();
            _girls.DisposeAll();
            _girls = null;
            _calendarGirlView.DisposeIfNotNull();
            _currentMonthPopup.DisposeIfNotNull();
            _calendarHolderPopup.DisposeIfNotNull();
        }

        private void OnPaymentPopupOpened(PaymentPageType paymentPageType)
        {
            // Opening the daily calendar value pack payment page closes the calendar with the same
            // path as the back button.
            if (paymentPageType == PaymentPageType.PaymentPageADailyCalendarValuePack)
            {
                BackToGame();
            }
        }

        private async Task<bool> CreateAndShowCalendar()
        {
            var isPurchaseSuccessful = false;
            // PinMonthId is one-based, so for example pin month 3 gives index 2.
            _activeMonthId = _calendarModel.PinMonthId - 1;
            // Must run before the popup opens, because HolderOpened and AddCurrentMonth index into
            // _girls.
            SetGirlsStack();
            if (_calendarHolderPopup != null && IsControllerAlive)
            {
                // Both handlers detach themselves on their first call.
                _calendarHolderPopup.HolderOpened += HolderOpened;
                _calendarHolderPopup.Closed += HolderClosed;
                // An empty showing behaviour with a fade coefficient of 0.8.
                var showingBehaviors = ShowingBehaviorHelper.ConfigureFade(
                    ShowingBehaviors<AbstractNode>.EmptyShowingBehavior(), settings => settings.FadeCoefficient = 0.8f);
                var result = await ControllerExtensions.CreateAndShowPopup(this, OverlayFactory,
                    () => _calendarHolderPopup.WithData(), ViewContext.CreateChild(StopToken),
                    showingBehaviors);
                // A cancelled or unfinished popup counts as false regardless of its result value.
                isPurchaseSuccessful = result.IsCompleted && result.Result;
            }

            return isPurchaseSuccessful;
        }

        private void SetGirlsStack()
        {
            _calendarGirlView = UIFactory.Create<CalendarGirlView, MultiSceneResourceAttribute>(false, _skinIndex);
            // Widget ids girl_1 through girl_12 map to indices 0 through 11, one per month.
            _girls = new WidgetNode[12];
            for (var i = 0; i <= 11; i++)
            {
                var girl = _calendarGirlView.Scene.FindById<WidgetNode>($"girl_{i + 1}");
                _girls[i] = girl;
            }

            // Only the first girl's parent is kept as the shared holder.
            _originalHolder = _girls[0].Parent as ContainerNode;
        }

        private async void HolderOpened()
        {
            _calendarHolderPopup.HolderOpened -= HolderOpened;
            _activePinDayOfMonthId = _calendarModel.PinDayOfMonthId;
            var isMiniGameAvailable = _calendarModel.AvailableMiniGameData != null;
            // Shows the pinned month without the up state; background sound plays only when a
            // mini-game is available, voice-over always.
            await AddCurrentMonth(false, _calendarModel.PinMonthId, _activePinDayOfMonthId, isMiniGameAvailable, isMiniGameAvailable, true);
            if (IsControllerAlive && isMiniGameAvailable)
            {
                // Without a known average total bet, the start is held and requested;
                // OnAverageTotalBetUpdated publishes it later.
                if (!_isAverageTotalBetAvailable)
                {
                    _isMiniGameOnHold = true;
                    _eventBusService.PublishSimple("BRITEVEX.Calendar", "BRITEVEX.CheckIfAverageTotalBetAvailable");
                } 
                else
                {
                    // A non-empty Guid starts the mini-game by guid, otherwise by type; the held
                    // start in OnAverageTotalBetUpdated always uses by type.
                    _eventBusService.Publish(
                        "BRITEVEX.MiniGameService",
                        _calendarModel.AvailableMiniGameData.Guid != string.Empty ? "StartMinigameByGuid" : "StartMinigameByType",
                        _calendarModel.AvailableMiniGameData);
                }
            }
        }

        private void HolderClosed(OperationResult<bool> data)
        {
            _calendarHolderPopup.Closed -= HolderClosed;
            UnsubscribeForCurrentMonth();
            // A cancelled close while a mini-game is pending also reports an error; CalendarClosed
            // is published on every close.
            if ((_calendarModel.AvailableMiniGameData != null) && data.IsCancelled)
            {
                _eventBusService.PublishSimple("BRITEVEX.Calendar", "BRITEVEX.CalendarErrorOccured");
            }
            _eventBusService.PublishSimple("BRITEVEX.Calendar", "BRITEVEX.CalendarClosed");
        }

        private async Task AddCurrentMonth(bool shouldShowUpState, int pinMonthId, int pinDayOfMonthId, bool isMiniGameAvailable, bool shouldPlayBgSound, bool shouldPlayVo)
        {
            // On the first call the holder popup itself becomes the month popup, and later calls
            // reuse it.
            if (_firstTime)
            {
                _currentMonthPopup = _calendarHolderPopup;
                _currentMonthPopup.InitComponents();
                _currentMonthPopup.MonthOpened += MonthOpened;
            }
            // While PreviousSpecialDays is set, the days from before the latest update are shown,
            // so pointer animations start from the prior state.
            var currentMonthDays = _calendarModel.PreviousSpecialDays != null
                ? _calendarModel.GetPreviousSpecialDaysByMonth(_activeMonthId + 1)
                : _calendarModel.GetSpecialDaysByMonth(_activeMonthId + 1);            
            await _currentMonthPopup.ShowMonth(shouldShowUpState, _activeMonthId, currentMonthDays, _girls[_activeMonthId], _originalHolder, pinMonthId, pinDayOfMonthId, 
                isMiniGameAvailable, shouldPlayBgSound, _calendarModel.FunPointsBalance, shouldPlayVo, _averageTotalBet, _isLeapYear);

            // Button handlers are attached once, after the first month is shown and only if the
            // controller is still alive.
            if (IsControllerAlive && _firstTime)
            {
                SubscribesForCurrentMonth();
                _firstTime = false;
            }
        }

        private async void MonthOpened()
        {
            if (!IsControllerAlive)
            {
                return;
            }

            // The store tooltip appears only with no pending mini-game, a positive minimum price
            // the balance covers, and _firstTime still set.
            if (_calendarModel.AvailableMiniGameData == null && _minFunPointsPrice > 0 &&
                _minFunPointsPrice <= _calendarModel.FunPointsBalance && _firstTime)
            {
                _currentMonthPopup.ShowStoreTooltip();
            }

            // Continues a rollover from OnCalendarUpdated: the pointer moves from day 1 to the new
            // pin day on the month just shown.
            if (_isPointerMovingToNextMonth)
            {
                var currentMonthDays = _calendarModel.GetPreviousSpecialDaysByMonth(_activeMonthId + 1);
                await _currentMonthPopup.MovePointer(currentMonthDays, 1, _calendarModel.PinDayOfMonthId, true);
                _isPointerMovingToNextMonth = false;
            }
        }

        private void OnStoreButtonClicked()
        {
            // Buttons stay detached while the store is open; OnStoreClosed reattaches them without
            // a purchase, and OnCalendarAfterPurchase after one.
            UnsubscribeForCurrentMonth();
            _eventBusService.PublishSimple("BRITEVEX.InGameStoreTopic", "BRITEVEX.ShowInGameStore");
        }

        private void OnStoreClosed(bool wasSuccessfulPurchase)
        {
            if (!wasSuccessfulPurchase)
            {
                SubscribesForCurrentMonth();
            }
        }

        private void BackToGame()
        {
            _calendarHolderPopup.DoClose(true);
        }

        private async void ButtonUpClicked()
        {
            // Index 11 wraps to 0; moving up shows the up state.
            _activeMonthId = _activeMonthId == 11 ? 0 : _activeMonthId + 1;
            await AddCurrentMonth(true, _calendarModel.PinMonthId, _calendarModel.PinDayOfMonthId, false, false, true);
        }

        private async void ButtonDownClicked()
        {
            // Index 0 wraps to 11.
            _activeMonthId = _activeMonthId == 0 ? 11 : _activeMonthId - 1;
            await AddCurrentMonth(false, _calendarModel.PinMonthId, _calendarModel.PinDayOfMonthId, false, false, true);
        }

        private void SubscribesForCurrentMonth()
        {
            if (_isSubscribedOnButtons)
            {
                return;
            }

            _isSubscribedOnButtons = true;
            _currentMonthPopup.ButtonUpClicked += ButtonUpClicked;
            _currentMonthPopup.ButtonDownClicked += ButtonDownClicked;
            _currentMonthPopup.BackToGame += BackToGame;
            _currentMonthPopup.StoreButtonClicked += OnStoreButtonClicked;
        }

        private void UnsubscribeForCurrentMonth()
        {
            // MonthOpened is detached here as well, and SubscribesForCurrentMonth does not
            // reattach it.
            _currentMonthPopup.MonthOpened -= MonthOpened;
            _currentMonthPopup.ButtonUpClicked -= ButtonUpClicked;
            _currentMonthPopup.ButtonDownClicked -= ButtonDownClicked;
            _currentMonthPopup.BackToGame -= BackToGame;
            _currentMonthPopup.StoreButtonClicked -= OnStoreButtonClicked;
            _isSubscribedOnButtons = false;
        }

        private async void OnPointerMovedToTheEndOfMonth()
        {
            // One-shot handler attached in OnCalendarUpdated when the pointer runs past the shown
            // month.
            _currentMonthPopup.PointerMovedToTheEnd -= OnPointerMovedToTheEndOfMonth;
            _activeMonthId = _activeMonthId == 11 ? 0 : _activeMonthId + 1;
            // Shows the next month with the pointer day set to 1, the mini-game flag on and no
            // sounds.
            await AddCurrentMonth(true, _calendarModel.PinMonthId, 1, true, false, false);
        }

        private async void OnCalendarUpdated(CalendarModel updatedCalendarModel)
        {
            Log.Debug("Calendar. OnCalendarUpdated in CalendarController with _calendarId = " + _calendarId);
            // Days are read from the old model before it is replaced, so the pointer starts from
            // the previous state.
            var currentMonthDays = _calendarModel.GetPreviousSpecialDaysByMonth(_activeMonthId + 1);
            var previousPinDayId = _activePinDayOfMonthId;
            _calendarModel = updatedCalendarModel;
            await _currentMonthPopup.UpdateFunPointsBalance(_calendarModel.FunPointsBalanceDelta, _calendarModel.FunPointsBalance);
            // If the new pin lies in the shown month, the pointer moves straight from the old pin
            // day to the new one; otherwise it runs to the last day of the shown month from
            // DaysCountInMonth and the next month follows via PointerMovedToTheEnd.
            if (_activeMonthId + 1 == _calendarModel.PinMonthId)
            {
                await _currentMonthPopup.MovePointer(currentMonthDays, previousPinDayId, _calendarModel.PinDayOfMonthId, true);
            }
            else
            {
                _isPointerMovingToNextMonth = true;
                _currentMonthPopup.PointerMovedToTheEnd += OnPointerMovedToTheEndOfMonth;
                await _currentMonthPopup.MovePointer(currentMonthDays, previousPinDayId,
                    CalendarUIConstants.DaysCountInMonth[_activeMonthId], false);
            }
            // Published only after the balance and pointer animations have been awaited.
            _eventBusService.Publish("BRITEVEX.Calendar", "BRITEVEX.FinishedMiniGameAnim", true);
        }

        private async void OnCalendarAfterPurchase(CalendarModel updatedCalendarModel)
        {
            Log.Debug("Calendar. OnCalendarUpdatedAfterPurchase in CalendarController with _calendarId = " + _calendarId);
            var newSpecialDaysAfterPurchase = _calendarModel.GetNewSpecialDaysAfterPurchase();
            // If the first new special day is in another month, that month is shown first; for
            // example month 7 becomes index 6.
            if (newSpecialDaysAfterPurchase.Length > 0 && newSpecialDaysAfterPurchase[0].month != _activeMonthId + 1)
            {
                _activeMonthId = newSpecialDaysAfterPurchase[0].month - 1;
                await AddCurrentMonth(false, _calendarModel.PinMonthId, _calendarModel.PinDayOfMonthId, false, false, false);
            }

            if (IsControllerAlive)
            {
                SubscribesForCurrentMonth();
                await _currentMonthPopup.UpdateCalendarAfterPurchaseAnimation(newSpecialDaysAfterPurchase);
            }

            // Previous state is cleared after the animation, so later AddCurrentMonth calls show
            // the current special days.
            _calendarModel.ClearPreviousState();
        }

        private void OnAverageTotalBetUpdated(double averageTotalBet)
        {
            // Once known, the value stays available for any later mini-game start in this
            // controller.
            _isAverageTotalBetAvailable = true;
            if (_isMiniGameOnHold)
            {
                _eventBusService.Publish("BRITEVEX.MiniGameService", "StartMinigameByType", _calendarModel.AvailableMiniGameData);
                _isMiniGameOnHold = false;
            }

            // Null-conditional because the update can arrive before the first month popup is
            // assigned.
            _currentMonthPopup?.SetAverageTotalBet(averageTotalBet);
        }

        private void OnFunPointsBalanceUpdated()
        {
            // The event carries no payload, so the balance is read from the current model.
            _currentMonthPopup.SetFunPointsBalance(_calendarModel.FunPointsBalance);
        }

        private void OnMiniGameFailed(MiniGameEventData miniGameData)
        {
            if (!_miniGameFailed)
            {
                _miniGameFailed = true;
                _eventBusService.PublishSimple("BRITEVEX.Calendar", "BRITEVEX.FailedMiniGameAnim");
                _eventBusService.Publish("BRITEVEX.Calendar", "BRITEVEX.FinishedMiniGameAnim", true);
                if (IsControllerAlive)
                {
                    Complete(false);
                }
            }
        }
    }
    
    /// <summary>
    /// Values handed to CalendarController's constructor; the constructor's defaults apply where
    /// callers omit them, such as -1 for the average total bet.
    /// </summary>
    public class CalendarControllerParameters
    {
        public readonly string CalendarId;
        public readonly CalendarModel CalendarModel;
        public readonly double AverageTotalBet;
        public readonly double MinFunPointsPrice;
        public readonly int SkinIndex;
        public readonly bool IsLeapYear;

        public CalendarControllerParameters(string calendarId, CalendarModel calendarModel = null, double averageTotalBet = -1, double minFunPointsPrice = 0, int skinIndex = 0, bool isLeapYear = false)
        {
            CalendarId = calendarId;
            CalendarModel = calendarModel;
            AverageTotalBet = averageTotalBet;
            MinFunPointsPrice = minFunPointsPrice;
            SkinIndex = skinIndex;
            IsLeapYear = isLeapYear;
        }
    }

}
