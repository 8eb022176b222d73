/*
 * Delivers message payloads of one type to subscribers and ignores any message whose id was
 * already seen. A payload that arrives with no subscribers is kept as the last payload, and so is
 * every payload when clearOnHandle is false. With replayUnhandled set, Subscribe hands the kept
 * payload to the new subscriber first. With clearOnHandle true, the kept payload is dropped after
 * a delivery, so only one subscriber receives each replay.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using SF.Common.Dto;
using Messaging;

namespace BRITEVEX.CasinoGuard.Service.Messaging
{
    public class CasinoGuardMessageListener<T> : ICasinoGuardMessageListener<T> where T : class, IDto
    {
        private readonly bool _replayUnhandled;
        private readonly bool _clearOnHandle;

        private readonly List<Action<T>> _subscriptions;
        /// <summary>
        /// This set grows by one id per distinct message and is never emptied, not even by Dispose.
        /// </summary>
        private readonly HashSet<string> _handledMessageIds;

        private T _lastPayload;

        public CasinoGuardMessageListener(bool replayUnhandled, bool clearOnHandle = true)
        {
            _replayUnhandled = replayUnhandled;
            _clearOnHandle = clearOnHandle;
            _subscriptions = new List<Action<T>>();
            _handledMessageIds = new HashSet<string>();
            _lastPayload = null;
        }

        public Task HandleMessage(Message<T> message)
        {
            if (_handledMessageIds.Contains(message.MessageId))
                return Task.CompletedTask;

            _handledMessageIds.Add(message.MessageId);
            if (_subscriptions.Count > 0)
            {
                ClearIfNeeded();
                // Iterates over a copy, so a subscriber can unsubscribe or subscribe from inside
                // its callback.
                foreach (var subscription in _subscriptions.ToArray())
                    subscription(message.Payload);
            }

            if (_subscriptions.Count == 0 || !_clearOnHandle)
                _lastPayload = message.Payload;

            return Task.CompletedTask;
        }


        public IDisposable Subscribe(Action<T> subscription)
        {
            // Replay runs before the subscription is added, so the new callback gets the kept
            // payload only here.
            if (_replayUnhandled && _lastPayload != null)
            {
                subscription(_lastPayload);
                ClearIfNeeded();
            }

            _subscriptions.Add(subscription);

            return new CasinoGuardSubscription(() => { _subscriptions.Remove(subscription); });
        }

        private void ClearIfNeeded()
        {
            if (_clearOnHandle)
                ClearSaved();
        }

        public void ClearSaved()
        {
            _lastPayload = null;
        }

        /// <summary>
        /// Only drops subscribers; the kept payload and the seen ids remain.
        /// </summary>
        public void Dispose()
        {
            _subscriptions.Clear();
        }
    }
}
