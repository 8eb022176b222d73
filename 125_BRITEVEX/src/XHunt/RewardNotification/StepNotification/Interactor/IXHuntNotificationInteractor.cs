/*
 * Exposes the step notification view data to its consumers.
 */
using BRITEVEX.XHunt.RewardNotification.StepNotification.View.Data;

namespace BRITEVEX.XHunt.RewardNotification.StepNotification.Interactor
{
public interface IXHuntNotificationInteractor
{
XHuntNotificationViewData ViewData { get; }
}
}
