/*
 * Internal builder for the reward notification presentation root, whose result is a bool.
 */
using BRITEVEX.Viper;
using BRITEVEX.XHunt.RewardNotification.Common.Presenter.Context;

namespace BRITEVEX.XHunt.RewardNotification.Common.Builder
{
internal interface IXHuntRewardNotificationBuilder
{
PresentationRootWithResult<bool> Build();
}
}
