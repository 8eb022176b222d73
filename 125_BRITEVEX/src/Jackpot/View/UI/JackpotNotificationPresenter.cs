/*
 * Adapts CompositeJackpotAnnouncement to the toast notification presenter contract. Show accepts
 * only JackpotNotificationBase, starts the announcement and takes an exclusive touch hook whose
 * cancellation hides the announcement. When the announcement reports it was shown, the hook is
 * dropped, NotificationShown is raised once for the held notification, and Started resets.
 */
using System;
using Monosyne.Scene.V3;
using BRITEVEX.Contracts.Common;
using BRITEVEX.Jackpot.Model;
using SF.Common;
using SF.Common.ToastNotifications;
using SF.Common.UI;

namespace BRITEVEX.Jackpot.View.UI
{
    public class JackpotNotificationPresenter : INotificationPresenter
    {
        private readonly CompositeJackpotAnnouncement _announcement;
        private readonly ITouchHook _touchHook;
        private bool _started;
        private JackpotNotificationBase _notification;
        public event Action<INotificationPresenter> NotificationShown = delegate { };

        public JackpotNotificationPresenter(CompositeJackpotAnnouncement announcement, ITouchHookBuilder touchHookBuilder)
        {
            _announcement = announcement;
            _touchHook = touchHookBuilder.Build("JackpotNotificationPresenter");
            _announcement.NotificationShown += OnNotificationPresented;
        }
        
        public bool Started { get { return _started; } }
        public Notification Type { get { return Notification.JackpotNotification; } }

        public INotification GetNotification
        {
            get { return _notification; }
        }
        
        public void Show(INotification notification)
        {
            // Any other notification type is ignored, leaving Started and the touch hook as they
            // were.
            _notification = notification as JackpotNotificationBase;
            if (_notification != null)
            {
                _announcement.Show(_notification);
                _touchHook.Add(ExclusivityState.ExclusiveOne);
                _touchHook.Canceled += Hide;
                _started = true;
            }
        }

        public void Hide()
        {
            RemoveTouchHook();
            _announcement.Hide();
        }

        /// <summary>
        /// Unhooks from the announcement, then runs the same completion path, so a notification
        /// still held is reported before disposal.
        /// </summary>
        public void Dispose()
        {
            _announcement.NotificationShown -= OnNotificationPresented;
            OnNotificationPresented();
        }

        /// <summary>
        /// Clearing _notification after raising the event means a second call does not report the
        /// same notification again.
        /// </summary>
        private void OnNotificationPresented()
        {
            RemoveTouchHook();
            if (_notification != null)
            {
                NotificationShown(this);
                _notification = null;
            }

            _started = false;
        }

        /// <summary>
        /// Hide is unsubscribed before Cancel, so any Canceled raised by Cancel does not call back
        /// into Hide.
        /// </summary>
        private void RemoveTouchHook()
        {
            _touchHook.Canceled -= Hide;
            _touchHook.Cancel();
        }
    }
}
