// Stand-in written from the program's callers: BRITEVEX.Contracts.Attributes.NotificationScheduler is used here but not held by this program.

namespace BRITEVEX.Contracts.Attributes
{
    public partial class NotificationScheduler
    {
        public event global::System.Action<global::BRITEVEX.Contracts.Common.INotification> NotificationShowing;
        public event global::System.Action<global::BRITEVEX.Contracts.Common.INotification> NotificationShown;
        public virtual void Show(global::BRITEVEX.Jackpot.Model.JackpotNotificationBase jackpotNotification) { }
        public virtual void Unregister(global::BRITEVEX.Jackpot.View.UI.JackpotNotificationPresenter arg0) { }
    }
}
