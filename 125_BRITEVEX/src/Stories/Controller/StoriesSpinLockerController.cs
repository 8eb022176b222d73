/*
 * Turns the stories aggregator's Lock and Unlock events into two effects on the slot: a
 * LockBottomPanel or UnlockBottomPanel bus message and an overlay over the view context. A lock
 * applies at once when the slot activity service reports CanBeShown. Otherwise the controller
 * waits for that service's permission events, either ShowingAllowed for both effects or
 * LockAllowed followed by OverlayAllowed. An unlock drops any pending wait and removes both
 * effects, and stopping the controller does the same.
 */
using System;
using Monosyne.Ext;
using SF.Common.Controllers.Infra;
using SF.Common.View;
using SF.Common.View.Communication;
using BRITEVEX.Stories.Service;
using BRITEVEX.Stories.Utils;
using XLog;
using EventBus;
using EventBus.Extensions;

namespace BRITEVEX.Stories.Controller
{
    public class StoriesSpinLockerController : UIControllerBase
    {
        public const string LoggerTag = "StoriesSpinLock";
        private static readonly Logger Log = LogManager.Default.GetLogger(LoggerTag);

        private readonly IStoriesSlotActivitiesSpinLockAllowable _slotActivityService;
        private readonly IObservableViewContext _observableViewContext;
        private readonly StoriesEventAggregator _storiesEventAggregator;
        private readonly IEventBusService _eventBusService;

        private IDisposable _overlay;

        /// <summary>
        /// These flags make each effect idempotent: the bus message is published and the overlay
        /// created only when a flag changes from false to true, and undone only when it changes
        /// back.
        /// </summary>
        private bool _isLocked;
        private bool _isOverlay;

        /// <summary>
        /// Tracks Lock events minus Unlock events for the debug log. DoLock and DoUnlock run on
        /// every event whatever the count, so a single Unlock lifts both effects even after several
        /// Locks.
        /// </summary>
        private int _lockEventsCounter = 0;

        private bool HasViewContext => _observableViewContext.CanViewContextShow;



        public StoriesSpinLockerController(
            IStoriesSlotActivitiesSpinLockAllowable slotActivityService,
            IUIFactory uiFactory,
            IOverlayFactory overlayFactory,
            IObservableViewContext observableViewContext,
            StoriesEventAggregator storiesEventAggregator,
            IEventBusService eventBusService
        ) : base(uiFactory, overlayFactory)
        {
            _slotActivityService = slotActivityService;
            _observableViewContext = observableViewContext;
            _storiesEventAggregator = storiesEventAggregator;
            _eventBusService = eventBusService;
        }

        protected override void OnInitialize()
        {}

        protected override void OnStart()
        {
            _storiesEventAggregator.Lock += OnEventLock;
            _storiesEventAggregator.Unlock += OnEventUnlock;
        }

        /// <summary>
        /// Unsubscribing before DoUnlock stops any further event from locking again. DoUnlock then
        /// drops pending handlers, publishes UnlockBottomPanel if the panel was locked, and hides
        /// the overlay.
        /// </summary>
        protected override void OnStop()
        {
            _storiesEventAggregator.Lock -= OnEventLock;
            _storiesEventAggregator.Unlock -= OnEventUnlock;
            RemoveSlotActivitiesEventHandlers();
            DoUnlock();
        }

        protected override void OnDispose()
        {}

        private void OnEventLock()
        {
            _lockEventsCounter++;
            Log.Debug($"OnEventLock, counter = {_lockEventsCounter}, isLocked = {_isLocked}, isOverlay = {_isOverlay}");
            DoLock();
        }

        private void OnEventUnlock()
        {
            _lockEventsCounter--;
            Log.Debug($"OnEventUnlock, counter = {_lockEventsCounter}, isLocked = {_isLocked}, isOverlay = {_isOverlay}");
            DoUnlock();
        }

        private void DoLock()
        {
            // Without a view context the event is dropped, and nothing waits for a later
            // permission.
            if (HasViewContext)
            {
                if (_slotActivityService.CanBeShown)
                {
                    LockAndShowOverlay();
                    return;
                }

                // Old handlers are removed before new ones are added, so repeated Lock events
                // while waiting never attach a handler twice.
                RemoveSlotActivitiesEventHandlers();

                _slotActivityService.LockAllowed += OnLockAllowed;
                _slotActivityService.ShowingAllowed += OnShowingAllowed;
            }
        }
        
        private void OnShowingAllowed()
        {
            Log.Debug($"OnShowingAllowed, isLocked = {_isLocked}, isOverlay = {_isOverlay}");
            // Each permission handler first detaches all three handlers. Whichever of
            // ShowingAllowed or LockAllowed fires first wins, and the other is ignored.
            RemoveSlotActivitiesEventHandlers();
            LockAndShowOverlay();
        }

        private void OnLockAllowed()
        {
            Log.Debug($"OnLockAllowed, isLocked = {_isLocked}, isOverlay = {_isOverlay}");
            RemoveSlotActivitiesEventHandlers();

            // After the panel is locked, the overlay waits for its own separate permission.
            _slotActivityService.OverlayAllowed += OnOverlayAllowed;

            LockMachineBottomPanel();
        }

        private void OnOverlayAllowed()
        {
            Log.Debug($"OnOverlayAllowed, isLocked = {_isLocked}, isOverlay = {_isOverlay}");
            RemoveSlotActivitiesEventHandlers();

            ShowOverlay();
        }

        private void LockAndShowOverlay()
        {
            LockMachineBottomPanel();

            ShowOverlay();
        }

        private void DoUnlock()
        {
            // Dropping pending handlers keeps a permission that arrives after the unlock from
            // locking again.
            RemoveSlotActivitiesEventHandlers();

            UnlockMachineBottomPanel();
            
            HideOverlay();
        }

        private void LockMachineBottomPanel()
        {
            if (!_isLocked)
            {
                Log.Debug("Lock machine panel");
                _isLocked = true;
                _eventBusService.PublishSimple("BRITEVEX.StoriesSlot", "LockBottomPanel");
            }
        }

        private void UnlockMachineBottomPanel()
        {
            if (_isLocked)
            {
                Log.Debug("Unlock machine panel");
                _isLocked = false;
                _eventBusService.PublishSimple("BRITEVEX.StoriesSlot", "UnlockBottomPanel");
            }
        }

        private void ShowOverlay()
        {
            if (!_isOverlay)
            {
                Log.Debug("Show overlay");
                _isOverlay = true;
                // The disposable returned by OverlayFactory.Show is kept so that HideOverlay can
                // dispose it.
                _overlay = OverlayFactory.Show(_observableViewContext.ViewContext);
            }
        }

        private void HideOverlay()
        {
            if (_isOverlay)
            {
                Log.Debug("Hide overlay");
                _isOverlay = false;
                _overlay.DisposeIfNotNull();
                _overlay = null;
            }
        }

        private void RemoveSlotActivitiesEventHandlers()
        {
            _slotActivityService.LockAllowed -= OnLockAllowed;
            _slotActivityService.OverlayAllowed -= OnOverlayAllowed;
            _slotActivityService.ShowingAllowed -= OnShowingAllowed;
        }
    }
}
