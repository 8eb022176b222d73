/*
 * Decides which tutorial and minimum bet notifications the widget shows, and when.
 * InitializeNotifications checks whether the intro tutorial is available and queues it, adding a
 * min bet notice when the current bet does not count toward progress. It then shows that queue or,
 * if the queue is empty, just focuses the widget. Afterwards it listens for total bet changes and
 * subscribes to event bus events that each trigger one tutorial step. One cancellation source,
 * replaced on each initialization and cancelled by Disable, aborts pending asynchronous work. Each
 * tutorial subscription is keyed by tutorial id and removed after it first fires, except the raid
 * alert one.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions;
using SF.Common.Utils;
using BRITEVEX.CasinoGuard.Service;
using BRITEVEX.CasinoGuard.Service.Interface;
using BRITEVEX.CasinoGuard.Tutorial;
using BRITEVEX.CasinoGuard.Utils;
using BRITEVEX.CasinoGuard.Widget.Presenter.Interface;
using BRITEVEX.Presenters.Presenter;
using Monosyne.Ext;
using XLog;

namespace BRITEVEX.CasinoGuard.Widget.Presenter
{
    public class CasinoGuardWidgetNotificationPresenter : PresenterBase<ICasinoGuardWidgetNotificationView>
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(CasinoGuardWidgetNotificationPresenter));

        private readonly ICasinoGuardBetService _betService;
        private readonly ICasinoGuardTutorialNotificationService _tutorialNotification;
        private readonly IEventBusService _eventBusService;
        private readonly ICasinoGuardSettings _casinoGuardSettings;
        /// <summary>
        /// Keyed by tutorial id; OnTutorialReceived looks subscriptions up by the id it is given,
        /// so each key must match the id its handler passes.
        /// </summary>
        private readonly Dictionary<string, IDisposable> _subscriptions;
        /// <summary>
        /// Its token is shared by every pending tutorial check and notification display, so one
        /// Cancel stops them all.
        /// </summary>
        private CancellationTokenSource _disposeCts;
        private CasinoGuardChallengeRepository _challengeRepository;
        
        public CasinoGuardWidgetNotificationPresenter(PresenterParameters parameters, 
            ICasinoGuardBetService betService, 
            ICasinoGuardTutorialNotificationService tutorialNotification,
            IEventBusService eventBusService,
            ICasinoGuardSettings casinoGuardSettings) : base(parameters)
        {
            _betService = betService;
            _tutorialNotification = tutorialNotification;
            _eventBusService = eventBusService;
            _casinoGuardSettings = casinoGuardSettings;
            _disposeCts = new CancellationTokenSource();
            _subscriptions = new Dictionary<string, IDisposable>();
        }

        public async Task InitializeNotifications(CasinoGuardChallengeRepository challengeRepository)
        {
            // Each initialization gets a fresh source; Disable cancels whichever source is
            // current.
            _disposeCts?.Dispose();
            _disposeCts = new CancellationTokenSource();
            _challengeRepository = challengeRepository;
            var abortToken = _disposeCts.Token;
            
            var hasTutorial = await _tutorialNotification.HasTutorial("casino-guard.intro", abortToken);
            // Checked again after the await: if Disable ran meanwhile this throws
            // OperationCanceledException, which the facade's OnWidgetReady catches.
            abortToken.ThrowIfCancellationRequested();
            
            var isBetAccessible = _betService.IsBetAccessibleForProgress();
            var queue = new List<string>();
            if (hasTutorial)
            {
                Log.Info($"CasinoGuard Widget Notifications: intro tutorial");
                queue.Add("casino-guard.intro");
            }

            if (!isBetAccessible)
            {
                Log.Info($"CasinoGuard Widget Notifications: min bet notification");
                queue.Add(View.MinBetNotificationId);
            }

            // Example: with the intro available and a bet too low, two ids are shown with the
            // intro first. With neither, the queue is empty and the widget is only focused.
            if (queue.Count > 0)
            {
                View.ShowManyNotifications(queue.ToArray(), false, abortToken);
            }
            else
            {
                View.FocusWidget();
            }

            // Removing and then adding keeps one handler even if initialization runs twice.
            _betService.TotalBetChanged -= OnTotalBetChanged;
            _betService.TotalBetChanged += OnTotalBetChanged;
            // Old subscriptions are disposed and cleared first, since Dictionary.Add throws on a
            // key that is already present.
            _subscriptions.DisposeAll();
            _subscriptions.Clear();
            AddTutorialSubscriptions();
        }

        public void Disable()
        {
            _disposeCts.Cancel();
            _betService.TotalBetChanged -= OnTotalBetChanged;
            _subscriptions.DisposeAll();
            _subscriptions.Clear();
        }

        protected override void OnViewDispose()
        {
            Disable();
            _disposeCts.Cancel();
            _disposeCts.Dispose();
            base.OnViewDispose();
        }

        /// <summary>
        /// Reacts only when the bet becomes inaccessible; a change back to an accessible bet shows
        /// nothing here.
        /// </summary>
        private void OnTotalBetChanged(bool isBetAccessibleForProgress)
        {
            if (!isBetAccessibleForProgress)
            {
                Log.Info($"CasinoGuard Widget Notifications: min bet notification");
                View.ShowManyNotifications(new []
                {
                    View.MinBetNotificationId
                }, true, _disposeCts.Token);
            }
        }

        private void AddTutorialSubscriptions()
        {
            // Each one-shot subscription is stored under the same id its handler passes to
            // OnTutorialReceived.
            _subscriptions.Add("casino-guard.first-spin", _eventBusService.SubscribeSimple(
                "CasinoGuard.Topic",
                "CasinoGuard.TutorialFirstSpin",
                () => OnTutorialReceived("casino-guard.first-spin")));
            // Uses OnAlert directly rather than OnTutorialReceived, so this subscription stays
            // after firing and runs on every raid alert.
            _subscriptions.Add("casino-guard.alert", _eventBusService.SubscribeSimple(
                "CasinoGuard.Topic",
                "CasinoGuard.RaidAlertShownEvent",
                OnAlert));
            _subscriptions.Add("casino-guard.failed-raid", _eventBusService.SubscribeSimple(
                "CasinoGuard.Topic",
                "CasinoGuard.RaidPreventedEvent",
                () => OnTutorialReceived("casino-guard.failed-raid")));
            _subscriptions.Add("casino-guard.full-raid", _eventBusService.SubscribeSimple(
                "CasinoGuard.Topic",
                "CasinoGuard.RaidOccurredEvent",
                () => OnTutorialReceived("casino-guard.full-raid")));
            _subscriptions.Add("casino-guard.collect-pot", _eventBusService.SubscribeSimple(
                "CasinoGuard.Topic",
                "CasinoGuard.TutorialCollectPot",
                () => OnTutorialReceived("casino-guard.collect-pot")));
            _subscriptions.Add("casino-guard.collect-three-pots", _eventBusService.SubscribeSimple(
                "CasinoGuard.Topic",
                "CasinoGuard.TutorialCollect3Pots",
                () => OnTutorialReceived("casino-guard.collect-three-pots")));
        }

        /// <summary>
        /// Shows the alert tutorial if one is available. Otherwise it focuses the widget for
        /// WidgetFocusOnRaidTimeSec seconds and logs cancellation caused by Disable.
        /// </summary>
        private async void OnAlert()
        {
            try
            {
                if (!await TryTriggerAlertTutorial())
                {
                    View.FocusWidgetForTime(TimeSpan.FromSeconds(_casinoGuardSettings.WidgetFocusOnRaidTimeSec), _disposeCts.Token);
                }
            }
            catch (OperationCanceledException)
            {
                Log.Info($"Showing of alert step canceled");
            }
        }

        /// <summary>
        /// Chooses the alert variant from the current jar count: JarCount 2 gives
        /// "casino-guard.alert", and 0 or less gives "casino-guard.alert-no-pot".
        /// </summary>
        private Task<bool> TryTriggerAlertTutorial()
        {
            if (_challengeRepository.ChallengeModel.JarCount > 0)
            {
                return TryTriggerTutorial("casino-guard.alert");
            }
            else
            {
                return TryTriggerTutorial("casino-guard.alert-no-pot");
            }
        }

        /// <summary>
        /// The subscription is disposed and removed before the asynchronous check, so a repeat of
        /// the same event is ignored even while the first check is pending.
        /// </summary>
        private async void OnTutorialReceived(string tutorialId)
        {
            if (_subscriptions.TryGetValue(tutorialId, out var subscription))
            {
                subscription.Dispose();
                _subscriptions.Remove(tutorialId);
                try
                {
                    await TryTriggerTutorial(tutorialId);
                }
                catch (OperationCanceledException)
                {
                    Log.Info($"Showing of {tutorialId} step canceled");
                }
            }
        }

        /// <summary>
        /// Takes the token at call time so a later Disable cancels it. Returns whether the tutorial
        /// was available, which is also whether it was shown.
        /// </summary>
        private async Task<bool> TryTriggerTutorial(string tutorialId)
        {
            var abortToken = _disposeCts.Token;
            var hasTutorial = await _tutorialNotification.HasTutorial(tutorialId, abortToken);
            abortToken.ThrowIfCancellationRequested();
            if (hasTutorial)
            {
                Log.Info($"CasinoGuard Widget Notifications: trigger {tutorialId}");
                View.ShowManyNotifications(new []
                {
                    tutorialId
                }, true, abortToken);
            }

            return hasTutorial;
        }
    }
}
