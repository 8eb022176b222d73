/*
 * Event sources that remember past raises so that late subscribers can catch up: the plain one
 * counts raises, and the generic one stores every raised value. Subscribe acts like an ordinary
 * event, while SubscribeWithReplay also delivers the history to the new handler. Clear forgets the
 * history but keeps the subscribers, and Dispose does the reverse.
 */
using System;
using Core.Utils;

namespace Core.Events
{
    public class HistoricalEventSource : IEventSource
    {
        private event Action dlg;

        private int _previousCallsCount;

        public void Raise()
        {
            System.Threading.Interlocked.Increment(ref _previousCallsCount);

            var handler = dlg;
            if (handler != null)
                handler();
        }

        public void Subscribe(Action action)
        {
            dlg += action;
        }

        public void SubscribeWithReplay(Action action)
        {
            dlg += action;

            // The count is read once, so the handler runs once for each Raise made before that
            // moment; raises during the loop reach it through the event instead.
            var count = _previousCallsCount;
            for (var i = 0; i < count; i++) {
                action();
            }
        }

        public void Unsubscribe(Action action)
        {
            dlg -= action;
        }

        public void Clear() {
            _previousCallsCount = 0;
        }

        public void Dispose()
        {
            dlg = null;
        }
    }

    public class HistoricalEventSource<T> : IEventSource<T>
    {
        private event Action<T> dlg;

        /// <summary>
        /// Keeps every raised value until Clear, so memory grows with each Raise.
        /// </summary>
        private readonly ConcurrentLinkedList<T> _replayData = new ConcurrentLinkedList<T>(); 

        public void Raise(T value)
        {
            _replayData.Add(value);

            var handler = dlg;
            if (handler != null)
                handler(value);
        }

        public void Subscribe(Action<T> action)
        {
            dlg += action;
        }

        public void SubscribeWithReplay(Action<T> action)
        {
            dlg += action;

            foreach (var replayEntry in _replayData) {
                action(replayEntry);
            }
        }

        public void Unsubscribe(Action<T> action)
        {
            dlg -= action;
        }

        public void Clear() {
            _replayData.Clear();
        }

        public void Dispose()
        {
            dlg = null;
        }
    }
}
