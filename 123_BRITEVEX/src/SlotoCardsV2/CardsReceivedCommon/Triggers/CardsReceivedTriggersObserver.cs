/*
 * Coordinates the received-cards triggers and forwards every firing through TriggerFired. The
 * login trigger takes priority. StartObserveTriggers tries it first, and the other triggers are
 * enabled only if it cannot be scheduled, or after it fires. StopObserveTriggers and Dispose
 * detach and disable everything.
 */
using System;
using System.Collections.Generic;
using EventBus;

namespace BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Triggers
{
    internal class CardsReceivedTriggersObserver : ICardsReceivedTriggersObserver
    {
        private readonly IEnumerable<ICardsReceivedTrigger> _triggers;
        private readonly ICardsReceivedLoginTrigger _cardsReceivedLoginTrigger;

        public CardsReceivedTriggersObserver(
            IEnumerable<ICardsReceivedTrigger> triggers,
            ICardsReceivedLoginTrigger cardsReceivedLoginTrigger
            )
        {
            _triggers = triggers;
            _cardsReceivedLoginTrigger = cardsReceivedLoginTrigger;
        }

        public event Action<string> TriggerFired = delegate { };

        public void StartObserveTriggers()
        {
            // True means the login trigger is pending, so the other triggers stay off until
            // LoginTriggerFired turns them on.
            if (StartMandatoryTriggers()) return;

            // A false result means the login delay was already used, so the login trigger is
            // detached and disabled before the rest start.
            StopMandatoryTriggers();

            StartAllTriggers();
        }

        public void StopObserveTriggers()
        {
            StopMandatoryTriggers();

            // Removing a handler that was never added has no effect, so this is also correct after
            // a start that enabled only the login trigger.
            foreach (var trigger in _triggers)
            {
                trigger.Fired -= OnTriggerFired;
                trigger.Disable();
            }
        }

        public void Dispose()
        {
            StopObserveTriggers();
        }

        private void StartAllTriggers()
        {
            foreach (var trigger in _triggers)
            {
                trigger.Fired += OnTriggerFired;
                trigger.Enable();
            }
        }

        private void OnTriggerFired(string triggerType)
        {
            TriggerFired.Invoke(triggerType);
        }

        private bool StartMandatoryTriggers()
        {
            // The login trigger is optional. Without it, StartObserveTriggers goes straight to
            // enabling all the other triggers.
            if (_cardsReceivedLoginTrigger == null) return false;
            // Enable must come before ScheduleLoginTrigger, because scheduling is ignored while
            // the trigger is disabled.
            _cardsReceivedLoginTrigger.Enable();
            _cardsReceivedLoginTrigger.Fired += LoginTriggerFired;

            return _cardsReceivedLoginTrigger.ScheduleLoginTrigger();
        }

        private void StopMandatoryTriggers()
        {
            if (_cardsReceivedLoginTrigger == null) return;
            _cardsReceivedLoginTrigger.Fired -= LoginTriggerFired;
            _cardsReceivedLoginTrigger.Disable();
        }

        /// <summary>
        /// Forwards the login firing first, then swaps over by turning the login trigger off and
        /// the other triggers on.
        /// </summary>
        private void LoginTriggerFired(string triggerType)
        {
            OnTriggerFired(triggerType);
            StopMandatoryTriggers();
            StartAllTriggers();
        }
    }
}
