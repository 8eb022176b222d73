/*
 * Logs bonus-game analytics by listening on the event bus. OnInitialize subscribes, for the whole
 * controller lifetime, to the bonus start event and to four events that all end tracking: normal
 * end, service unavailable, cannot start and no bonus started. A start stores the bonus data,
 * resets the sound state and subscribes the per-bonus handlers for info-page opens and the two
 * sound reports. Any end clears the data and drops those handlers. Info-page opens are logged at
 * once, while a sound change is logged only when the end report differs from a known start report.
 * OnDispose releases both subscription lists.
 */
using System;
using System.Collections.Generic;
using EventBus;
using Monosyne.Ext;
using SF.Common.Controllers.Infra;
using BRITEVEX.Analytics;
using BRITEVEX.BonusGame.Analytics;
using BonusGame.Api.Model.Dto;

namespace BRITEVEX.BonusGame.Controller
{
    public class BonusGameAnalyticsController : ControllerBase
    {
        private readonly IEventBusService _eventBusService;
        private readonly ISlotomaniaAnalytics _analytics;
        /// <summary>
        /// Subscriptions held from OnInitialize until OnDispose.
        /// </summary>
        private readonly List<IDisposable> _subscriptions = new List<IDisposable>();
        /// <summary>
        /// Subscriptions that exist only between a bonus start and its end;
        /// SubscribeBonusTrackingEvents fills them, and every start and end empties them.
        /// </summary>
        private readonly List<IDisposable> _bonusTrackingSubscriptions = new List<IDisposable>();

        /// <summary>
        /// Set on start and nulled on end. The tracking handlers read Type and LaunchMode from it,
        /// so they rely on being subscribed only while it is set.
        /// </summary>
        private BonusGameData _currentBonusGameData;
        private BonusSoundState _currentBonusSoundState;

        public BonusGameAnalyticsController(
            ISlotomaniaAnalytics analytics,
            IEventBusService eventBusService)
        {
            _analytics = analytics;
            _eventBusService = eventBusService;
        }

        protected override void OnInitialize()
        {
            _subscriptions.Add(_eventBusService.Subscribe<BonusGameData>("BRITEVEX.BonusGame", "BonusGameStarted", OnBonusGameStarted));
            _subscriptions.Add(_eventBusService.Subscribe<BonusGameData>("BRITEVEX.BonusGame", "BonusGameEnded", OnBonusGameEnded));
            _subscriptions.Add(_eventBusService.Subscribe<BonusGameData>("BRITEVEX.BonusGame", "BonusGameServiceUnavailable", OnBonusGameEnded));
            _subscriptions.Add(_eventBusService.Subscribe<BonusGameData>("BRITEVEX.BonusGame", "BonusGameCannotStart", OnBonusGameEnded));
            _subscriptions.Add(_eventBusService.Subscribe<BonusGameData>("BRITEVEX.BonusGame", "NoBonusGameStarted", OnBonusGameEnded));
        }

        protected override void OnStart()
        {
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
            _subscriptions.DisposeAll();
            _bonusTrackingSubscriptions.DisposeAll();
        }

        private void OnBonusGameStarted(BonusGameData bonusGameData)
        {
            _currentBonusGameData = bonusGameData;
            // Stays Undefined until the start sound report arrives, so an end report on its own
            // logs nothing.
            _currentBonusSoundState = BonusSoundState.Undefined;

            // Handlers from an earlier start with no end in between are released first, so each
            // event is logged once.
            _bonusTrackingSubscriptions.DisposeAll();
            SubscribeBonusTrackingEvents();
        }

        private void SubscribeBonusTrackingEvents()
        {
            _bonusTrackingSubscriptions.Add(_eventBusService.Subscribe<object>("BRITEVEX.BonusGame", "BonusGameInfoPageOpened", OnInfoPageOpened));
            _bonusTrackingSubscriptions.Add(_eventBusService.Subscribe<object>("BRITEVEX.BonusGame", "IsSoundOnBonusStartEnabled", OnSoundUpdateOnBonusStart));
            _bonusTrackingSubscriptions.Add(_eventBusService.Subscribe<object>("BRITEVEX.BonusGame", "IsSoundOnBonusEndEnabled", OnSoundUpdateBonusEnd));
        }

        private void OnSoundUpdateBonusEnd(object data)
        {
            // The payload is unboxed to bool, so a payload of any other type throws
            // InvalidCastException.
            var enabled = (bool) data;
            if (_currentBonusSoundState != BonusSoundState.Undefined)
            {
                var soundBonusStateEnd = enabled ? BonusSoundState.Enabled : BonusSoundState.Disabled;
                // Example: the start report was true (Enabled) and the end report is false
                // (Disabled); they differ, so the turned-off event is logged, while an end report
                // of true would log nothing.
                if (_currentBonusSoundState != soundBonusStateEnd)
                {
                    _analytics.LogEvent(enabled
                        ? BonusAnalyticsEvents.SoundDuringBonusWasTurnedOnEvent(
                            _currentBonusGameData.Type,
                            _currentBonusGameData.LaunchMode.ToString())
                        : BonusAnalyticsEvents.SoundDuringBonusWasTurnedOffEvent(
                            _currentBonusGameData.Type,
                            _currentBonusGameData.LaunchMode.ToString()));
                }
            }
        }

        private void OnSoundUpdateOnBonusStart(object data)
        {
            var enabled = (bool) data;
            _currentBonusSoundState = enabled ? BonusSoundState.Enabled : BonusSoundState.Disabled;
        }

        private void OnBonusGameEnded(BonusGameData bonusGameData)
        {
            _currentBonusGameData = null;

            _bonusTrackingSubscriptions.DisposeAll();
        }

        private void OnInfoPageOpened(object data)
        {
            var bonusLaunchMode = _currentBonusGameData.LaunchMode.ToString();
            _analytics.LogEvent(BonusAnalyticsEvents.InfoPageOpenedEvent(_currentBonusGameData.Type, bonusLaunchMode));
        }

        private enum BonusSoundState
        {
            Undefined,
            Disabled,
            Enabled
        }
    }
}
