/*
 * Builds the notification-monitoring feature with NotificationMonitoringPresenter as its root
 * presenter, which takes an ILevelRushRallyArenaContext. The parent lifetime scope and thread
 * environment go to the base builder, and the feature's registrations come from
 * NotificationMonitoringConfiguration.ConfigureNotifications.
 */
using Autofac;
using Monosyne.Threading;
using BRITEVEX.LevelRushRally.Arena.Bootstrap;
using BRITEVEX.LevelRushRally.NotificationMonitoring.Presenter;
using BRITEVEX.Viper.Extensions.Builder;

namespace BRITEVEX.LevelRushRally.NotificationMonitoring.Bootstrap
{
    public class NotificationMonitoringBuilder : ViperFeatureBuilder<NotificationMonitoringPresenter, ILevelRushRallyArenaContext>,
        INotificationMonitoringBuilder
    {
        public NotificationMonitoringBuilder(ILifetimeScope parentLifetimeScope, IThreadEnvironment threadEnvironment)
            : base(parentLifetimeScope, threadEnvironment)
        {
        }

        protected override void Configuration(ContainerBuilder builder)
        {
            NotificationMonitoringConfiguration.ConfigureNotifications(builder);
        }
    }
}
