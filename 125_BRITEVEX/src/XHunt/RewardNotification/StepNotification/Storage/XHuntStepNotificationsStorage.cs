/*
 * Holds the latest notification view data so the loading and display interactors can share it.
 */
using BRITEVEX.XHunt.RewardNotification.StepNotification.View.Data;

namespace BRITEVEX.XHunt.RewardNotification.StepNotification.Storage
{
    public class XHuntStepNotificationsStorage : IXHuntStepNotificationsStorage
    {
        public XHuntNotificationViewData Data { get; set; }
    }
}
