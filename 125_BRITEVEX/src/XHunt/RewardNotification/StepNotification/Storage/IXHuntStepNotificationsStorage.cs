/*
 * Holds step notification view data behind a public getter and setter.
 */
using BRITEVEX.XHunt.RewardNotification.StepNotification.View.Data;

namespace BRITEVEX.XHunt.RewardNotification.StepNotification.Storage
{
public interface IXHuntStepNotificationsStorage
{
XHuntNotificationViewData Data { get; set; }
}
}
