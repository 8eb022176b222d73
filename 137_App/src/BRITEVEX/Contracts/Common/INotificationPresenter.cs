// Written from the program's callers: BRITEVEX.Contracts.Common.INotificationPresenter, what shows one kind of in-game notification: it
// shows the notification given (Started), hides it, and tells when it has been shown.
using System;

namespace BRITEVEX.Contracts.Common
{
    public interface INotificationPresenter : IDisposable
    {
        Notification Type { get; }

        bool Started { get; }

        INotification GetNotification { get; }

        event Action<INotificationPresenter> NotificationShown;

        void Show(INotification notification);

        void Hide();
    }
}
