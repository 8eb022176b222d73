/*
 * Drives the clans tournament widget shown on a machine. It waits for a child presenter to prepare
 * the tournament data, then starts a countdown to the tournament's expiry, shows the clan logo and
 * rank, and registers the view with the widget registrator. Rank-change messages for the same
 * tournament update the podium and can raise a ranked-up tooltip. A clan-left event, or the end of
 * the tooltip hide animation, removes the widget. When the timer expires, a clan outside the top
 * three with notifications on gets a non-winner tooltip; otherwise the widget is removed at once.
 * Disposal undoes the subscriptions, stops the timer and unregisters the widget.
 */
using System;
using System.Threading.Tasks;
using EventBus;
using EventBus.Serializable;
using Monosyne.Ext;
using SF.Common.Time;
using SF.Common.Utils;
using BRITEVEX.ClansTournaments.Contracts;
using BRITEVEX.ClansTournaments.ClansTournamentsMachineWidget.Interactor;
using BRITEVEX.ClansTournaments.ClansTournamentsMachineWidget.Loading.Interactor;
using BRITEVEX.ClansTournaments.ClansTournamentsMachineWidget.Loading.Presenter;
using BRITEVEX.ClansTournaments.ClansTournamentsMachineWidget.Model;
using BRITEVEX.ClansTournaments.ClansTournamentsMachineWidget.Router;
using BRITEVEX.ClansTournaments.ClansTournamentsMachineWidget.View;
using BRITEVEX.Localization.API.PluralText;
using BRITEVEX.Viper;
using BRITEVEX.Widgets.API;
using XLog;

namespace BRITEVEX.ClansTournaments.ClansTournamentsMachineWidget.Presenter
{
    public class ClansTournamentsMachineWidgetPresenter : PresenterBase
    {
        private readonly IClansTournamentsMachineWidgetView _widgetView;

        private readonly IWidgetRegistrator _widgetRegistrator;

        private readonly IClansTournamentsMachineWidgetDataInteractor _machineWidgetDataInteractor;

        private readonly IClansTournamentsMachineWidgetReceivedInteractor _clansTournamentsMachineWidgetReceivedInteractor;

        private readonly ICountDownTimer _countDownTimer;

        private readonly IEventBusService _eventBus;

        /// <summary>
        /// Created in SetupWidget and later used as the key for unregistering; it stays null if
        /// initialization stopped before SetupWidget ran.
        /// </summary>
        private ClansTournamentsMachineWidgetInfoModel _clansTournamentsMachineWidgetInfoModel;

        private readonly IWidgetNotificationStatus _widgetNotificationStatus;

        private readonly IPluralTextResolver _pluralDayTextResolver;

        private readonly IDateTimeService _dateTimeService;

        /// <summary>
        /// Event-bus subscription for the clan-left message; it is null until SubscribeOnEvent
        /// runs, hence the null-conditional dispose in Unsubscribe.
        /// </summary>
        private IDisposable _subscription;

        /// <summary>
        /// Unix time in milliseconds of the last ranked-up tooltip. It starts at 0, so the first
        /// qualifying rank change always passes the 60-second gap check.
        /// </summary>
        private long _lastShowNotifTime;

        /// <summary>
        /// Most recent rank passed to the view. It is compared with incoming ranks for the
        /// ranked-up tooltip and checked on timer expiry. It holds 0 until SetClanRank first runs.
        /// </summary>
        private int _lastRank;

        private const string PluralDayTemplate = "timerTxt_days_{0}";

        /// <summary>
        /// Minimum gap between two ranked-up tooltips, in milliseconds (60 seconds).
        /// </summary>
        private const int NotificationTimeoutMs = 60000;

        private const string ClansTournamentsMachineWidgetPresenterLogger = "ClansTournamentsMachineWidgetPresenter";

        private static readonly Logger Log = LogManager.Default.GetLogger(ClansTournamentsMachineWidgetPresenterLogger);

        public ClansTournamentsMachineWidgetPresenter(IClansTournamentsMachineWidgetView widgetView,
            IWidgetRegistrator widgetRegistrator,
            IClansTournamentsMachineWidgetDataInteractor machineWidgetDataInteractor,
            IClansTournamentsMachineWidgetReceivedInteractor clansTournamentsMachineWidgetReceivedInteractor,
            ICountDownTimer countDownTimer, IEventBusService eventBus,
            IWidgetNotificationStatus widgetNotificationStatus, IPluralTextResolver textResolver,
            IDateTimeService dateTimeService)
        {
            _widgetView = widgetView;
            _widgetRegistrator = widgetRegistrator;
            _machineWidgetDataInteractor = machineWidgetDataInteractor;
            _clansTournamentsMachineWidgetReceivedInteractor = clansTournamentsMachineWidgetReceivedInteractor;

            _countDownTimer = countDownTimer;

            _eventBus = eventBus;
            _widgetNotificationStatus = widgetNotificationStatus;
            _dateTimeService = dateTimeService;

            // The resolver is bound to the button's art with the day template; the view holds
            // nodes named timerTxt_days_zero, _one, _two, _few, _many and _other under that
            // button, whose names fit this template.
            _pluralDayTextResolver = textResolver.InitFromArt(_widgetView.TournamentWidgetBtn, PluralDayTemplate);
        }

        protected override async Task OnInitialize()
        {
            // Stops early when preparation reports false or the presenter was completed while
            // awaiting it. In that case no timer handler, subscription or registration is set up,
            // so disposal has to cope with them being absent.
            if (!await PrepareMachineWidgetData() || Completed)
            {
                Complete();
                return;
            }
            _countDownTimer.Tick += UpdateCountDownTimerText;
            _countDownTimer.Expire += OnTimerEnd;
            // Handlers are attached before ResetAndStart, so any tick or expiry raised from then
            // on reaches this presenter.
            _countDownTimer.ResetAndStart(_machineWidgetDataInteractor.GetExpirationTime.ToDateTime());

            Subscribe();
            SubscribeOnEvent();

            SetClanLogoImage();
            // Sets _lastRank from the prepared data before any rank message is compared against
            // it.
            SetClanRank(_machineWidgetDataInteractor.GetClanRank);

            SetupWidget();
        }

        private void Subscribe()
        {
            _widgetView.OnWidgetClicked += OnWidgetClicked;
            _widgetView.HideTooltipAnimationEnded += RemoveWidget;
            _clansTournamentsMachineWidgetReceivedInteractor.NewMessageReady += OnMessageReceived;
        }

        private void OnMessageReceived(ClansTournamentsMachineWidgetMessageModel messageModel)
        {
            // Messages for other tournaments are ignored entirely and leave the rank untouched.
            if (messageModel.TournamentId != _machineWidgetDataInteractor.GetTournamentId)
            {
                return;
            }

            // The tooltip needs two things: more than 60 seconds since the last one, and a
            // numerically lower (better) rank. Example: _lastRank 5, message rank 3, last tooltip
            // 90000 ms ago gives 90000 > 60000 and 5 > 3, so it shows; a repeat of rank 3, or rank
            // 6, shows nothing.
            if (_dateTimeService.UtcNow().ToUnixTimeTotalMilliseconds() - _lastShowNotifTime > NotificationTimeoutMs &&
                _lastRank > messageModel.Rank)
            {
                _widgetView.ShowUpRankMachineWidgetNotification();
                _lastShowNotifTime = _dateTimeService.UtcNow().ToUnixTimeTotalMilliseconds();
            }

            // The rank is applied whether or not the tooltip showed, so later comparisons use the
            // newest value.
            SetClanRank(messageModel.Rank);
        }

        private void Unsubscribe()
        {
            _widgetView.OnWidgetClicked -= OnWidgetClicked;
            _countDownTimer.Tick -= UpdateCountDownTimerText;
            _countDownTimer.Expire -= OnTimerEnd;
            _widgetView.HideTooltipAnimationEnded -= RemoveWidget;
            _countDownTimer.Stop();
            _clansTournamentsMachineWidgetReceivedInteractor.NewMessageReady -= OnMessageReceived;

            _subscription?.Dispose();
        }

        private void SetupWidget()
        {
            _clansTournamentsMachineWidgetInfoModel =
                new ClansTournamentsMachineWidgetInfoModel();
            // The registrator receives the concrete view type and the fresh model; that same model
            // instance is later passed to UnregisterWidget.
            _widgetRegistrator.RegisterWidget(_widgetView as ClansTournamentsMachineWidgetView,
                _clansTournamentsMachineWidgetInfoModel);
        }

        private void UpdateCountDownTimerText(TimeSpan timerSpan)
        {
            // Negative remaining time is skipped, leaving the last rendered text on screen instead
            // of formatting a negative span.
            if (timerSpan.Ticks < 0)
            {
                return;
            }

            var secondsText =
                SF.Common.Utils.TimeFormatter.FormatTimeToEnd(timerSpan.Ticks, _pluralDayTextResolver);
            _widgetView.SetTimer(secondsText);
        }

        private void RemoveWidget()
        {
            // Stops the timer before completing, so no further tick or expiry is raised into a
            // finishing presenter.
            _countDownTimer.Stop();
            Complete();
        }

        private void OnTimerEnd()
        {
            // A rank of 3 or lower (podium places, or 0 before any rank was set), or disabled
            // notifications, removes the widget straight away. Otherwise removal waits for the
            // view's HideTooltipAnimationEnded event wired in Subscribe. Example: rank 7 with
            // notifications on shows the tooltip; rank 2 removes the widget at once.
            if (_lastRank <= 3 || !_widgetNotificationStatus.AreNotificationsEnabled)
            {
                RemoveWidget();
                return;
            }

            _widgetView.ShowNonWinnerMachineWidgetNotification();
        }

        private void SetClanLogoImage()
        {
            _widgetView.SetClanLogo(_machineWidgetDataInteractor.GetClanLogoImage);
        }

        private void SetClanRank(int clanRank)
        {
            _widgetView.ShowPodiumFromRank(clanRank);
            _lastRank = clanRank;
        }

        private void OnWidgetClicked()
        {
            // While an arena router child exists, further clicks are logged and ignored, so only
            // one arena-opening flow runs at a time.
            if (HasChild<ClansTournamentsMachineWidgetToArenaRouter>())
            {
                Log.Error($"Double call of open Tournaments Arena");
                return;
            }

            AddChild<ClansTournamentsMachineWidgetToArenaRouter,string>(_machineWidgetDataInteractor.GetTournamentId);
        }
        
        private void SubscribeOnEvent()
        {
            // Any UserLeftClan message on the BRITEVEX.Clans channel removes the widget. The
            // lambda ignores its payload, so the message is not matched to this clan or user.
            _subscription =
                _eventBus.SubscribeDeserializableData<UserLeftClanDto>(
                    "BRITEVEX.Clans", "UserLeftClan", id => RemoveWidget());
        }

        private Task<bool> PrepareMachineWidgetData()
        {
            // Resolves to the child presenter's boolean result; false makes OnInitialize complete
            // without showing the widget.
            return AddChild<ClansTournamentsPrepareMachineWidgetDataPresenter>()
                .ObserveWithResult();
        }
        
        private void UnregisterWidget()
        {
            // Null when initialization stopped before SetupWidget, in which case nothing was
            // registered.
            if (_clansTournamentsMachineWidgetInfoModel != null)
            {
                _widgetRegistrator.UnregisterWidget(_clansTournamentsMachineWidgetInfoModel);
            }
        }

        protected override void OnDispose()
        {
            Unsubscribe();
            UnregisterWidget();
        }
    }
}
