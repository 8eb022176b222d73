/*
 * Tracks the higher-max-bet state through Off, On, InProgress and Completed, and raises
 * HmbStateUpdated with the old and new state on each change. A feature event moves Off to On when
 * the feature is enabled, and On back to Off when it is disabled. Starting the tooltip moves On to
 * InProgress. Completing it moves InProgress to Completed and records the UTC show time in
 * settings.
 */
using System;
using SF.Common.Controllers.Infra;
using BRITEVEX.Machines.Bind;
using BRITEVEX.Machines.Controllers.Events;
using BRITEVEX.Machines.Settings;

namespace BRITEVEX.Machines.Slots.Components.HigherMaxBet
{
    public class HmbTracker : SlotComponentBase, IHmbTracker
    {
        private readonly IEventTrigger<HmbFeature> _hmbEventTrigger;
        private readonly HmbSettings _hmbSettings;
        private HmbState _state;

        /// <summary>
        /// Starts with an empty handler so the setter can raise it without a null check.
        /// </summary>
        public event Action<HmbState, HmbState> HmbStateUpdated = (a, b) => { };

        public HmbTracker(IEventTrigger<HmbFeature> hmbEventTrigger, HmbSettings hmbSettings)
        {
            // Assigned while only the empty handler is attached, so no outside listener observes
            // the initial state.
            StateHmb = HmbState.Off;
            _hmbEventTrigger = hmbEventTrigger;
            _hmbSettings = hmbSettings;
            SubscribeTrigger();
        }

        public HmbState StateHmb
        {
            get => _state;
            set
            {
                // Assigning the current state again raises nothing.
                if (value != _state)
                {
                    var oldState = _state;
                    _state = value;
                    HmbStateUpdated(oldState, _state);
                }
            }
        }

        public bool IsHmbEnabled => false;

        public void ShowToolTipStart()
        {
            if (_state == HmbState.On)
                StateHmb = HmbState.InProgress;
        }

        public void ShowToolTipComplete()
        {
            if (_state == HmbState.InProgress)
            {
                StateHmb = HmbState.Completed;
                SetDateTimeTooltipWasShown();
            }
        }

        private void SubscribeTrigger()
        {
            // Subscribed in the constructor and removed only in OnDispose, so feature events are
            // handled whether or not the component is started.
            _hmbEventTrigger.EventToRaise += OnFeatureUpdated;
        }

        private void UnsubscribeTrigger()
        {
            _hmbEventTrigger.EventToRaise -= OnFeatureUpdated;
        }

        protected override void OnDispose()
        {
            UnsubscribeTrigger();
        }

        private void OnFeatureUpdated(HmbFeature feature)
        {
            // Enabling has no effect from InProgress or Completed, and disabling only returns On
            // to Off; every other combination leaves the state unchanged.
            if (feature.HmbEnabled && _state == HmbState.Off)
            {
                StateHmb = HmbState.On;
                return;
            }

            if (!feature.HmbEnabled && _state == HmbState.On) StateHmb = HmbState.Off;
        }

        private bool IsTooltipCooldownFinished()
        {
            return DateTime.UtcNow.Ticks > _hmbSettings.LastDateTimeHmbTooltipShown.Ticks +
                   _hmbSettings.TooltipShowCooldown.Ticks;
        }

        private void SetDateTimeTooltipWasShown()
        {
            _hmbSettings.LastDateTimeHmbTooltipShown = DateTime.UtcNow;
        }
    }
}
