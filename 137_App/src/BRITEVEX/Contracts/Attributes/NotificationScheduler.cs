// Written from the program's callers: BRITEVEX.Contracts.Attributes.NotificationScheduler, the queue of in-game notifications: one shows
// at a time, in the order given, through the presenter registered last (NotificationShowing as it starts, NotificationShown once
// the presenter says it has been shown); with no presenter registered they wait. A presenter taken away stops its notification.
using System;
using System.Collections.Generic;
using BRITEVEX.Contracts.Common;

namespace BRITEVEX.Contracts.Attributes
{
    public class NotificationScheduler
    {
        private readonly List<INotificationPresenter> _presenters = new List<INotificationPresenter>();
        private readonly Queue<INotification> _waiting = new Queue<INotification>();
        private INotification _current;
        private INotificationPresenter _currentPresenter;

        public event Action<INotification> NotificationShowing;

        public event Action<INotification> NotificationShown;

        public void Register(INotificationPresenter presenter)
        {
            if (presenter == null || _presenters.Contains(presenter))
                return;
            _presenters.Add(presenter);
            presenter.NotificationShown += OnShown;
            ShowNext();
        }

        public void Unregister(INotificationPresenter presenter)
        {
            if (presenter == null || !_presenters.Remove(presenter))
                return;
            presenter.NotificationShown -= OnShown;
            if (_currentPresenter == presenter)
            {
                _current = null;
                _currentPresenter = null;
            }
            ShowNext();
        }

        public void Show(INotification notification)
        {
            _waiting.Enqueue(notification);
            ShowNext();
        }

        private void ShowNext()
        {
            if (_current != null || _waiting.Count == 0 || _presenters.Count == 0)
                return;
            _current = _waiting.Dequeue();
            _currentPresenter = _presenters[_presenters.Count - 1];
            NotificationShowing?.Invoke(_current);
            _currentPresenter.Show(_current);
        }

        private void OnShown(INotificationPresenter presenter)
        {
            if (presenter != _currentPresenter || _current == null)
                return;
            var shown = _current;
            _current = null;
            _currentPresenter = null;
            NotificationShown?.Invoke(shown);
            ShowNext();
        }
    }
}
