/*
 * Turns Level Rush notifications on or off from three inputs: slot activity and spin-start events,
 * the top panel indication-ready event, and the application state that the root controller sets
 * through SetArenaState, SetSlotState and ClearGameState. Every input change stores its value and
 * reapplies the same rule in UpdateSubscriptionStatus. The outcome therefore depends on the latest
 * combined state, not on the order of events. Subscriptions exist from OnStart to OnStop, and
 * stopping disables notifications.
 */
using System;
using System.Collections.Generic;
using EventBus;
using EventBus.Extensions;
using Monosyne.Ext;
using SF.Common.Controllers.Infra;
using SF.Common.GameState;
using BRITEVEX.EventBusExtensions.Slots;
using BRITEVEX.LevelRush.Trigger;

namespace BRITEVEX.LevelRush.Controller
{
    public class LevelRushGameStateMonitorController : ControllerBase
    {
        private readonly IEventBusSubscriber _eventBusSubscriber;
        private readonly LevelRushNotificationService _notificationService;
        
        /// <summary>
        /// Created in OnStart. OnStop disposes and clears it.
        /// </summary>
        private List<IDisposable> _subscriptionTokens;
        /// <summary>
        /// Set to true by a spin start. The next SlotActivitiesUpdated event sets it back to that
        /// event's activity value.
        /// </summary>
        private bool _isSlotActive;
        private bool _isTopPanelIndicationReady;
        /// <summary>
        /// Null means neither lobby nor machine is current, which keeps notifications off.
        /// </summary>
        private ApplicationState? _currentGameState;

        public LevelRushGameStateMonitorController(
            IEventBusSubscriber eventBusSubscriber,
            LevelRushNotificationService notificationService)
        {
            _eventBusSubscriber = eventBusSubscriber;
            _notificationService = notificationService;
        }
        
        #region Controller overrides

        public override bool HasFastInitialization => true;

        protected override void OnInitialize()
        {
        }

        protected override void OnStart()
        {
            _subscriptionTokens = new List<IDisposable>
            {
                _eventBusSubscriber.Subscribe<SlotActivityContext>(
                    "BRITEVEX.Machines:SlotActivities", 
                    "SlotActivitiesUpdated", 
                    ProcessSlotActivity),
                _eventBusSubscriber.SubscribeSimple(
                    "BRITEVEX.Machines:MachinesActivity",
                    "SpinStarted",
                    OnSpinStarted),
                _eventBusSubscriber.Subscribe<bool>(
                    "LevelRushTopic", 
                    "LevelRushPanelIndicationReady", 
                    OnRushIndicationStatusChange)
            };
        }

        private void OnRushIndicationStatusChange(bool isReady)
        {
            _isTopPanelIndicationReady = isReady;
            UpdateSubscriptionStatus();
        }

        private void ProcessSlotActivity(SlotActivityContext activityContext)
        {
            _isSlotActive = activityContext.HasSlotActivity;
            UpdateSubscriptionStatus();
        }
        
        /// <summary>
        /// A spin marks the slot active at once, so in machine state notifications go off until an
        /// activity update reports no activity.
        /// </summary>
        private void OnSpinStarted()
        {
            _isSlotActive = true;
            UpdateSubscriptionStatus();
        }
        
        public void SetArenaState()
        {
            _currentGameState = ApplicationState.Lobby;
            UpdateSubscriptionStatus();
        }

        public void SetSlotState()
        {
            _currentGameState = ApplicationState.Machine;
            UpdateSubscriptionStatus();
        }

        public void ClearGameState()
        {
            _currentGameState = null;
            UpdateSubscriptionStatus();
        }
        
        /// <summary>
        /// Notifications are on only when the indication is ready and the state is either lobby or
        /// machine with no slot activity. Examples: Machine, active, ready gives off; Machine,
        /// inactive, ready gives on; Lobby, ready gives on whatever the activity; null state gives
        /// off. Enable or disable is called on every input change, even when the result is
        /// unchanged.
        /// </summary>
        private void UpdateSubscriptionStatus()
        {
            if ((!_isSlotActive && _currentGameState == ApplicationState.Machine ||
                 _currentGameState == ApplicationState.Lobby) && 
                _isTopPanelIndicationReady)
            {
                _notificationService.EnableNotifications();
                return;
            }

            _notificationService.DisableNotifications();
        }
        
        /// <summary>
        /// Notifications are disabled before the subscriptions are disposed, so a stopped
        /// controller leaves them off and no later event can re-enable them.
        /// </summary>
        protected override void OnStop()
        {
            _notificationService.DisableNotifications();
            _subscriptionTokens.DisposeAll();
            _subscriptionTokens.Clear();
        }

        protected override void OnDispose()
        {
        }
        
        #endregion
    }
}
