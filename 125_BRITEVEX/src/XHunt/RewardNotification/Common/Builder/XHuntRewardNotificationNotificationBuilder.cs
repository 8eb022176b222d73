/*
 * Starts the reward notification presentation. Build creates a presentation from the parent
 * lifetime scope, configured with ConfigureBuilder, running on the thread environment's scheduler.
 * XHuntNotificationsListenerPresenter is its root, and the presentation yields a bool result.
 */
using System.Threading.Tasks;
using Autofac;
using Monosyne.Threading;
using BRITEVEX.Viper;
using BRITEVEX.XHunt.RewardNotification.Common.Bootstrap;
using BRITEVEX.XHunt.RewardNotification.Common.Presenter;

namespace BRITEVEX.XHunt.RewardNotification.Common.Builder
{
    class XHuntRewardNotificationNotificationBuilder : IXHuntRewardNotificationBuilder
    {
        private readonly ILifetimeScope _parentLifetimeScope;
        private readonly TaskScheduler _scheduler;

        public XHuntRewardNotificationNotificationBuilder(ILifetimeScope parentLifetimeScope, IThreadEnvironment threadEnvironment)
        {
            _parentLifetimeScope = parentLifetimeScope;
            // The scheduler is captured once in the constructor and reused by every Build call.
            _scheduler = threadEnvironment.TaskScheduler;
        }

        /// <summary>
        /// Each call builds a new presentation root with its own configured scope.
        /// </summary>
        public PresentationRootWithResult<bool> Build()
        {
            return new PresentationBuilder(_parentLifetimeScope, _scheduler)
                        .SetConfiguration(XHuntRewardNotificationConfiguration.ConfigureBuilder)
                        .BuildWithResult<XHuntNotificationsListenerPresenter, bool>();
        }
    }
}
