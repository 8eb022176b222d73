/*
 * Shows jackpot winner announcements. Once the jackpot feature and the announcements setting are
 * both on, it builds one CompositeJackpotAnnouncement and a JackpotNotificationPresenter, and
 * registers the presenter with the NotificationScheduler. Each repository data update or
 * ShowAnnouncement call picks winners and puts them into either the on-start queue or the
 * in-session queue. Notifications go to the scheduler one at a time. Its NotificationShowing event
 * updates the counters and the last-shown timestamp in the repository's Announcements state, and
 * NotificationShown dequeues the next item of the same kind. OnStop unsubscribes, empties both
 * queues, and disposes the view and the presenter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autofac;
using Core.Controllers.Infra;
using DynamicConfig;
using JetBrains.Annotations;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Utils;
using SF.Common.Controllers.Infra;
using SF.Common.ToastNotifications;
using SF.Common.View;
using BRITEVEX.Contracts.Attributes;
using BRITEVEX.Contracts.Common;
using BRITEVEX.CoreNavigation;
using BRITEVEX.Jackpot.API.Feature;
using BRITEVEX.Jackpot.API.Model;
using BRITEVEX.Jackpot.Extensions;
using BRITEVEX.Jackpot.Feature;
using BRITEVEX.Jackpot.Model;
using BRITEVEX.Jackpot.View.UI;
using XLog;

namespace BRITEVEX.Jackpot.Controller
{
    public class JackpotAnnouncementController : ControllerBase
    {
        /// <summary>
        /// Each queued notification gets this duration, converted to whole milliseconds (4 s
        /// becomes 4000).
        /// </summary>
        private const int AnnouncementDurationSec = 4;
        private readonly UIFactory _uiFactory;
        private readonly JackpotRepository _jackpotRepository;
        private readonly JackpotSettings _settings;
        private readonly NotificationScheduler _notificationScheduler;
        private readonly RemoteResourcesExtensions.Assets.IRemoteAssetsHandler _remoteAssetsHandler;
        private readonly ITouchHookBuilder _touchHookBuilder;

        /// <summary>
        /// The capacities 5 and 3 are only initial sizes; a Queue grows past them. Each queue is
        /// drained one item per NotificationShown.
        /// </summary>
        private readonly Queue<JackpotNotificationBase> _onStartAnnouncentQueue = new Queue<JackpotNotificationBase>(5);
        private readonly Queue<JackpotNotificationBase> _inSessionAnnouncementQueue = new Queue<JackpotNotificationBase>(3);

        private CompositeJackpotAnnouncement _announcement;
        /// <summary>
        /// Length of the rate-limit window, read from dynamic config in milliseconds. Once more
        /// than this has passed since AnnouncementIntervalStartTime, EnqueueAnnouncements refills
        /// AnnouncementsLeftInInterval.
        /// </summary>
        private readonly TimeSpan _announcementInterval;
        /// <summary>
        /// Stays false until ShowAnnouncement is called, so nothing is enqueued before an explicit
        /// show request. Nothing in this class sets it back to false.
        /// </summary>
        private bool _canShowAnnouncement;
        private static readonly Logger Log = LogManager.Default.GetLogger("JackpotAnnouncementController");
        private JackpotNotificationPresenter _presenter;

        public JackpotAnnouncementController([NotNull] UIFactory uiFactory,
            [NotNull] JackpotRepository jackpotRepository,
            [NotNull] IDynamicConfig dynamicConfig,
            JackpotSettings settings,
            [NotNull] NotificationScheduler notificationScheduler,
            [NotNull] RemoteResourcesExtensions.Assets.IRemoteAssetsHandler remoteAssetsHandler,
            [NotNull] ITouchHookBuilder touchHookBuilder)
        {
            this._uiFactory = uiFactory;
            this._jackpotRepository = jackpotRepository;
            this._settings = settings;
            this._notificationScheduler = notificationScheduler;
            this._remoteAssetsHandler = remoteAssetsHandler;
            this._touchHookBuilder = touchHookBuilder;

            _announcementInterval = TimeSpan.FromMilliseconds(dynamicConfig.Get<int>("jackpot:messages_interval_ms"));
        }

        /// <summary>
        /// First gate in EnqueueAnnouncements: it needs the feature, the settings flag and a prior
        /// ShowAnnouncement call.
        /// </summary>
        private bool AnnouncementFeatureEnabled => _jackpotRepository.Feature.IsEnabled &&
                                                   _settings.IsJackpotAnnouncementsEnabled == true &&
                                                   _canShowAnnouncement;

        /// <summary>
        /// True only after TryToInitializeAnnouncements has built the view; OnStop sets the view
        /// back to null.
        /// </summary>
        private bool CanShowAnnouncement => this._announcement != null;

        protected override void OnInitialize()
        {
        }

        /// <summary>
        /// If the setting is off at start, initialization waits for the setting's ValueChanged
        /// event. TryToInitializeAnnouncements removes that handler itself once it runs with true.
        /// </summary>
        protected override void OnStart()
        {
            if (this._jackpotRepository.Feature.IsEnabled)
            {
                if (_settings.IsJackpotAnnouncementsEnabled == true)
                {
                    this.TryToInitializeAnnouncements();
                }
                else
                {
                    _settings.IsJackpotAnnouncementsEnabled.ValueChanged += TryToInitializeAnnouncements;
                }
            }

            // Attaches the view built above to the canvas and starts listening for data updates.
            // TryToInitializeAnnouncements does this itself only when State is already Started.
            if (_announcement != null)
            {
                this._announcement.AddToNode(this.Canvas);
                _jackpotRepository.DataUpdated += JackpotRepositoryOnDataUpdated;
            }
        }

        protected override void OnStop()
        {
            Unsubcribe();

            // Clearing the on-start queue also sets CanShowOnStart back to true while on-start
            // announcements remain, so they are offered again after the next start.
            this.ClearOnStartQueue();
            this.ClearInSessionQueue();

            if (_presenter != null)
            {
                _notificationScheduler.Unregister(_presenter);
            }

            _jackpotRepository.DataUpdated -= JackpotRepositoryOnDataUpdated;

            if (this._announcement != null)
            {
                this._announcement.RemoveFromNode(this.Canvas);
            }

            _settings.IsJackpotAnnouncementsEnabled.ValueChanged -= TryToInitializeAnnouncements;

            // Both fields are nulled after disposal, so the next OnStart makes
            // TryToInitializeAnnouncements build a fresh view and presenter.
            this._announcement.DisposeIfNotNull();
            this._presenter.DisposeIfNotNull();
            this._announcement = null;
            this._presenter = null;
        }

        protected override void OnDispose()
        {
        }

        /// <summary>
        /// Passes through to the view's Initialize; does nothing until the view exists.
        /// </summary>
        public void Load()
        {
            if (this._announcement != null)
            {
                this._announcement.Initialize();
            }
        }

        public void Unload()
        {
            if (this._announcement != null)
            {
                this._announcement.Deinitialize();
            }
        }

        /// <summary>
        /// Opens the _canShowAnnouncement gate and at once tries to enqueue winners from the
        /// current repository data.
        /// </summary>
        public void ShowAnnouncement()
        {
            _canShowAnnouncement = true;
            EnqueueAnnouncements();
        }

        /// <summary>
        /// Only drops pending items. A notification already handed to the scheduler is not hidden
        /// here, unlike the settings-off path, which also calls _presenter.Hide.
        /// </summary>
        public void HideAnnouncement()
        {
            this.ClearOnStartQueue();
            this.ClearInSessionQueue();
        }

        /// <summary>
        /// Besides emptying the queue, this sets CanShowOnStart back to true while
        /// AnnouncementsOnStart is above zero. GetShowableWinnners then selects the unshown
        /// on-start winners again on the next enqueue.
        /// </summary>
        private void ClearOnStartQueue()
        {
            if (_announcement != null)
            {
                this.ClearOnStartAnnouncementQueue();
            }

            // This runs even without a view, because it only changes repository state.
            if (_jackpotRepository.Announcements.AnnouncementsOnStart > 0)
            {
                _jackpotRepository.Announcements.CanShowOnStart = true;
            }
        }

        private void ClearInSessionQueue()
        {
            if (this._announcement != null)
            {
                this.ClearInSessionAnnouncementQueue();
            }
        }

        /// <summary>
        /// The scheduler events drive the queues: Showing updates the counters, and Shown moves on
        /// to the next item.
        /// </summary>
        private void Subscribe()
        {
            _notificationScheduler.NotificationShowing += OnNotificationShowing;
            _notificationScheduler.NotificationShown += OnNotificationShown;
            _settings.IsJackpotAnnouncementsEnabled.ValueChanged += JackpotAnnouncementsEnabledOnValueChanged;
        }

        /// <summary>
        /// Runs as a notification starts to display, so the counters are charged here and not when
        /// the item is enqueued.
        /// </summary>
        private void OnNotificationShowing(INotification notification)
        {
            if (notification is JackpotOnStartNotification onStart)
            {
                this.OnStartAnnouncementShown(onStart.Winner);
            }

            if (notification is JackpotInSessionNotification inSession)
            {
                this.OnInSessionAnnouncementShown(inSession.Winner);
            }
        }


        /// <summary>
        /// A finished notification pulls only the next item of its own kind; the in-session queue
        /// does not advance when an on-start item finishes.
        /// </summary>
        private void OnNotificationShown(INotification notification)
        {
            if (notification is JackpotOnStartNotification)
            {
                this.ShowNextOnStartAnnouncement();
            }

            if (notification is JackpotInSessionNotification)
            {
                this.ShowNextInSessionAnnouncement();
            }
        }

        private void Unsubcribe()
        {
            _notificationScheduler.NotificationShowing -= OnNotificationShowing;
            _notificationScheduler.NotificationShown -= OnNotificationShown;
            _settings.IsJackpotAnnouncementsEnabled.ValueChanged -= JackpotAnnouncementsEnabledOnValueChanged;
        }

        /// <summary>
        /// Stores the winner's timestamp so that GetShowableWinnners later filters out this winner
        /// and older ones. When the countdown reaches zero, both queues are emptied. Example:
        /// AnnouncementsOnStart 2; the first show leaves 1, and the second leaves 0 and clears the
        /// queues.
        /// </summary>
        private void OnStartAnnouncementShown(JackpotWinnerModel jackpotWinnerModel)
        {
            _jackpotRepository.Announcements.LastWinnerTimestamp = jackpotWinnerModel.Timestamp;

            if (_jackpotRepository.Announcements.AnnouncementsOnStart > 0)
            {
                _jackpotRepository.Announcements.AnnouncementsOnStart--;

                if (_jackpotRepository.Announcements.AnnouncementsOnStart == 0)
                {
                    this.ClearOnStartAnnouncementQueue();
                    this.ClearInSessionQueue();
                }
            }
            else
            {
                Log.Warn("On start announcement was shown even though there were 0 of them left");
            }
        }

        private void OnInSessionAnnouncementShown(JackpotWinnerModel jackpotWinnerModel)
        {
            _jackpotRepository.Announcements.LastWinnerTimestamp = jackpotWinnerModel.Timestamp;

            // Both budgets go down on each in-session show with no lower bound here.
            // GetShowableWinnners clamps a negative Min result to zero.
            _jackpotRepository.Announcements.AnnouncementsInSession--;
            _jackpotRepository.Announcements.AnnouncementsLeftInInterval--;

            // If the view has been released by the time the event arrives, the pending in-session
            // items are dropped.
            if (!CanShowAnnouncement)
            {
                this.ClearInSessionQueue();
            }
        }

        /// <summary>
        /// Handles toggling the setting after initialization. Turning it on registers the presenter
        /// again and shows. Turning it off clears both queues, hides the current notification and
        /// unregisters the presenter.
        /// </summary>
        private void JackpotAnnouncementsEnabledOnValueChanged(bool isEnabled)
        {
            if (isEnabled)
            {
                if (_presenter != null)
                {
                    _notificationScheduler.Register(_presenter);
                }

                ShowAnnouncement();
            }
            else
            {
                this.ClearOnStartQueue();
                this.ClearInSessionQueue();

                if (_presenter != null)
                {
                    _presenter.Hide();
                    _notificationScheduler.Unregister(_presenter);
                }
            }
        }

        /// <summary>
        /// Every repository refresh runs the selection again; the gates inside EnqueueAnnouncements
        /// decide whether anything is queued.
        /// </summary>
        private void JackpotRepositoryOnDataUpdated(JackpotCollection jackpotCollection)
        {
            this.EnqueueAnnouncements();
        }

        /// <summary>
        /// Checks the gate, then refills the per-interval budget if the window has passed, then
        /// resets on-start state when there are no winners, then selects winners and queues them as
        /// on-start or in-session. Example: with a 60000 ms interval and a start time 61 s ago,
        /// AnnouncementsLeftInInterval becomes AnnouncementsPerInterval and the window restarts
        /// now.
        /// </summary>
        private void EnqueueAnnouncements()
        {
            if (!AnnouncementFeatureEnabled)
            {
                return;
            }

            var now = DateTime.Now;

            if ((now - _jackpotRepository.Announcements.AnnouncementIntervalStartTime) > _announcementInterval)
            {
                _jackpotRepository.Announcements.AnnouncementsLeftInInterval = _jackpotRepository.Announcements.AnnouncementsPerInterval;
                _jackpotRepository.Announcements.AnnouncementIntervalStartTime = now;
            }

            bool onStart;

            var allWinnersSorted = _jackpotRepository.Announcements.WinnersSorted;

            // With no winners at all, on-start mode is switched off, so later updates go straight
            // to the in-session path.
            if (allWinnersSorted.Length == 0)
            {
                _jackpotRepository.Announcements.CanShowOnStart = false;
                _jackpotRepository.Announcements.AnnouncementsOnStart = 0;
            }

            // The counter upkeep above runs even without a view; the selection below needs the
            // view.
            if (!CanShowAnnouncement)
            {
                return;
            }

            var winners = GetShowableWinnners(allWinnersSorted, out onStart);

            if (winners.Count > 0)
            {
                if (onStart)
                {
                    // Set to the number actually selected, which can be lower than requested after
                    // filtering and clamping; OnStartAnnouncementShown counts it down.
                    _jackpotRepository.Announcements.AnnouncementsOnStart = winners.Count;

                    if (CanShowAnnouncement)
                    {
                        Log.Trace($"Show Jackpot on-start announcements(count): {winners.Count}");
                        this.ShowOnStartAnnouncements(winners, TimeSpan.FromSeconds(AnnouncementDurationSec));
                    }
                }
                else
                {
                    if (CanShowAnnouncement)
                    {
                        Log.Trace($"Show Jackpot in-session announcements(count): {winners.Count}");
                        this.ShowInSessionAnnouncements(winners, TimeSpan.FromSeconds(AnnouncementDurationSec));
                    }
                }
            }
            else
            {
                // When no winner is showable, no on-start announcements are left pending.
                _jackpotRepository.Announcements.AnnouncementsOnStart = 0;
            }
        }

        /// <summary>
        /// Decides a count, then returns that many entries from the end of the filtered list,
        /// treating the last elements as the newest. In on-start mode with none left, it marks the
        /// last winner's timestamp as seen and returns nothing, so the current winners are skipped
        /// by later in-session selection.
        /// </summary>
        private ArraySegment<JackpotWinnerModel> GetShowableWinnners(JackpotWinnerModel[] allWinnersSorted, out bool onStart)
        {
            int count; // how much winners to return

            if (_jackpotRepository.Announcements.CanShowOnStart)
            {
                // On-start mode is used up here and is set again only by ClearOnStartQueue.
                _jackpotRepository.Announcements.CanShowOnStart = false;

                if (_jackpotRepository.Announcements.AnnouncementsOnStart > 0)
                {
                    count = _jackpotRepository.Announcements.AnnouncementsOnStart; // just show on-start annonuncements
                    onStart = true;
                }
                else
                {
                    if (allWinnersSorted.Length != 0)
                    {
                        var lastWinner = allWinnersSorted[allWinnersSorted.Length - 1];
                        _jackpotRepository.Announcements.LastWinnerTimestamp = lastWinner.Timestamp;
                    }

                    count = 0;
                    onStart = false;
                }
            }
            else
            {
                // In session the count is bounded by both the per-interval budget and the session
                // budget, e.g. Min(2, 5) = 2.
                count = Math.Min(_jackpotRepository.Announcements.AnnouncementsLeftInInterval, _jackpotRepository.Announcements.AnnouncementsInSession);
                onStart = false;
            }

            // filter out our winners and winners that were already shown (timestamp)
            var sortedWinners = allWinnersSorted.Where(w => !w.IsMe && w.Timestamp > _jackpotRepository.Announcements.LastWinnerTimestamp).ToArray();

            // The clamp keeps the segment valid: negative counters give 0, and a budget larger
            // than the filtered list is cut to its length. Example: 7 filtered winners and count 3
            // give offset 4 and count 3, which are the last three entries.
            count = MathHelper.Clamp(count, 0, sortedWinners.Length);

            return new ArraySegment<JackpotWinnerModel>(sortedWinners, sortedWinners.Length - count, count);
        }

        /// <summary>
        /// The default of true lets OnStart call this directly; as the ValueChanged handler it
        /// ignores changes to false. It detaches itself from ValueChanged before anything else, and
        /// when the view already exists it only subscribes again.
        /// </summary>
        private void TryToInitializeAnnouncements(bool settingEnabled = true)
        {
            if (!settingEnabled)
            {
                return;
            }

            _settings.IsJackpotAnnouncementsEnabled.ValueChanged -= TryToInitializeAnnouncements;

            if (_announcement != null)
            {
                this.Subscribe();
                return;
            }

            _announcement = new CompositeJackpotAnnouncement(Canvas, this._uiFactory, _remoteAssetsHandler, this.StopToken);
            _presenter = new JackpotNotificationPresenter(_announcement, _touchHookBuilder);

            _notificationScheduler.Register(_presenter);

            this.Subscribe();

            // When reached through the deferred settings event after start, this does the canvas
            // attach and data subscription that OnStart skipped, then enqueues right away.
            if (this.State == ControllerState.Started)
            {
                this._announcement.AddToNode(this.Canvas);
                _jackpotRepository.DataUpdated += JackpotRepositoryOnDataUpdated;

                this.EnqueueAnnouncements();
            }
        }

        /// <summary>
        /// Queues every winner in the segment in order. If the presenter is idle, the first one is
        /// shown now and the rest follow through OnNotificationShown.
        /// </summary>
        private void ShowOnStartAnnouncements(ArraySegment<JackpotWinnerModel> winners, TimeSpan duration)
        {
            for (var i = winners.Offset; i < (winners.Offset + winners.Count); i++)
            {
                // An ArraySegment indexes into its backing array, hence the Offset-based loop
                // bounds.
                var winner = winners.Array[i];
                _onStartAnnouncentQueue.Enqueue(new JackpotOnStartNotification(winner, (int)duration.TotalMilliseconds));
            }

            if (_presenter.Started == false)
            {
                ShowNextOnStartAnnouncement();
            }
        }

        private void ShowInSessionAnnouncements(ArraySegment<JackpotWinnerModel> winners, TimeSpan duration)
        {
            for (var i = winners.Offset; i < (winners.Offset + winners.Count); i++)
            {
                var winner = winners.Array[i];
                _inSessionAnnouncementQueue.Enqueue(new JackpotInSessionNotification(winner, (int)duration.TotalMilliseconds));
            }

            // In-session items wait while any on-start item is queued or the presenter has
            // started.
            if (_onStartAnnouncentQueue.Count == 0 && _presenter.Started == false)
            {
                this.ShowNextInSessionAnnouncement();
            }
        }

        private void ShowNextOnStartAnnouncement()
        {
            if (_onStartAnnouncentQueue.Count > 0)
            {
                var jackpotNotification = _onStartAnnouncentQueue.Dequeue();

                _notificationScheduler.Show(jackpotNotification);
            }
        }

        private void ShowNextInSessionAnnouncement()
        {
            if (_inSessionAnnouncementQueue.Count > 0)
            {
                var jackpotNotification = _inSessionAnnouncementQueue.Dequeue();

                _notificationScheduler.Show(jackpotNotification);
            }
        }

        /// <summary>
        /// Only empties the local queue; no repository state changes, unlike ClearOnStartQueue.
        /// </summary>
        public void ClearInSessionAnnouncementQueue()
        {
            _inSessionAnnouncementQueue.Clear();
        }

        public void ClearOnStartAnnouncementQueue()
        {
            _onStartAnnouncentQueue.Clear();
        }
    }
}
