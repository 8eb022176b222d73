/*
 * Keeps at most one pending wait per cards trigger type. Scheduling starts a wait only while
 * enabled and when none is pending for that type, so later messages do not restart it and the time
 * counts from the first one. When the wait ends, Fired is raised with the composite type
 * "base:cardsType". The entry stays in the map after firing, and only ResetAccumulationTrigger or
 * Disable lets that type be scheduled again.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using BRITEVEX.SlotoCardsV2.CardsReceivedAccumulation.Api.Model;
using BRITEVEX.SlotoCardsV2.CardsReceivedAccumulation.Common.Model;
using BRITEVEX.SlotoCardsV2.CardsReceivedAccumulation.Common.Settings;
using BRITEVEX.SlotoCardsV2.CardsReceivedAccumulation.Common.Storage;
using BRITEVEX.SlotoCardsV2.CardsReceivedAccumulation.Common.Trigger;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Messaging.Model;
using SF.Common.Time;

namespace BRITEVEX.SlotoCardsV2.CardsReceivedAccumulation.Common.Notifier
{
    /// <summary>
    /// Fires once the accumulation time has passed since the first held-back message of a cards trigger type, with the
    /// composite trigger type naming that cards trigger type; a reset or disabling stops the waits.
    /// </summary>
    internal class CardsReceivedAccumulationTrigger : ICardsReceivedAccumulationTrigger
    {
        private readonly ICardsReceivedAccumulationSettings _settings;
        private readonly ICardsReceivedAccumulationTriggerTypeExtractor _extractor;
        private readonly IDelayWrapper _delayWrapper;
        /// <summary>
        /// The lock on this map guards every read and change; _enabled is read and written without
        /// it.
        /// </summary>
        private readonly Dictionary<string, CancellationTokenSource> _scheduled = new Dictionary<string, CancellationTokenSource>();
        private bool _enabled;

        public CardsReceivedAccumulationTrigger(ICardsReceivedAccumulationSettings settings,
            ICardsReceivedAccumulationTriggerTypeExtractor extractor, IDelayWrapper delayWrapper)
        {
            _settings = settings;
            _extractor = extractor;
            _delayWrapper = delayWrapper;
        }

        /// <summary>
        /// Starts with an empty handler so raising it never meets null.
        /// </summary>
        public event Action<string> Fired = _ => { };

        public string TriggerType => CardsReceivedAccumulationTriggerType.AccumulationByCardSource;

        public void Enable() => _enabled = true;

        /// <summary>
        /// Clears the flag before cancelling, so a wait that ends during Disable sees it off and
        /// does not fire.
        /// </summary>
        public void Disable()
        {
            _enabled = false;
            lock (_scheduled)
            {
                foreach (var source in _scheduled.Values)
                    source.Cancel();
                _scheduled.Clear();
            }
        }

        public void ScheduleAccumulationTrigger(string triggerType)
        {
            if (!_enabled)
                return;
            CancellationTokenSource source;
            lock (_scheduled)
            {
                // A wait already pending for this type wins; this call neither restarts nor
                // extends it.
                if (_scheduled.ContainsKey(triggerType))
                    return;
                source = new CancellationTokenSource();
                _scheduled[triggerType] = source;
            }
            // Started outside the lock; WaitAndFire is async void, so this call returns at its
            // first await and nothing observes the wait.
            WaitAndFire(triggerType, source.Token);
        }

        public void ResetAccumulationTrigger(string triggerType)
        {
            lock (_scheduled)
            {
                if (_scheduled.TryGetValue(triggerType, out var source))
                {
                    source.Cancel();
                    _scheduled.Remove(triggerType);
                }
            }
        }

        private async void WaitAndFire(string triggerType, CancellationToken token)
        {
            try
            {
                // The double is truncated to whole milliseconds, e.g. 60000.9 waits 60000.
                await _delayWrapper.Delay((int)_settings.AccumulationTriggerTime, token);
            }
            catch (OperationCanceledException)
            {
                return;
            }
            // Checked again because the token may be cancelled, or the trigger disabled, without
            // the delay throwing.
            if (token.IsCancellationRequested || !_enabled)
                return;
            Fired(_extractor.BuildCompositeTriggerType(TriggerType, triggerType));
        }
    }
}
