/*
 * Holds the container registrations for notification monitoring. ConfigureFeature registers the
 * feature builder as a single instance in the outer container. ConfigureNotifications fills the
 * feature's own container with its presenter, its interactor and the child features that presenter
 * opens.
 */
using Autofac;
using BRITEVEX.LevelRushRally.ChallengeFailed.Bootstrap;
using BRITEVEX.LevelRushRally.ChallengeSucceed.Bootstrap;
using BRITEVEX.LevelRushRally.NotificationMonitoring.Interactor;
using BRITEVEX.LevelRushRally.NotificationMonitoring.Presenter;
using BRITEVEX.LevelRushRally.NotificationMonitoring.Service;
using BRITEVEX.LevelRushRally.NotificationMonitoring.Storage;
using BRITEVEX.Viper.Extensions.MachineActivityListener.Bootstrap;

namespace BRITEVEX.LevelRushRally.NotificationMonitoring.Bootstrap
{
    public class NotificationMonitoringConfiguration
    {
        public static void ConfigureFeature(string scopeName, ContainerBuilder builder)
        {
            builder.RegisterType<NotificationMonitoringBuilder>().As<INotificationMonitoringBuilder>().SingleInstance();
        }

        public static void ConfigureNotifications(ContainerBuilder builder)
        {
            builder.RegisterType<NotificationMonitoringPresenter>();
            builder.RegisterType<NotificationMonitoringInteractor>().As<INotificationMonitoringInteractor>();

            // The machine activity listener, challenge-failed and challenge-succeed features are
            // registered here so the child presenters added by NotificationMonitoringPresenter can
            // resolve inside this feature's container.
            MachineActivityListenerConfiguration.ConfigureBuilder(builder);
            ChallengeFailedConfiguration.ConfigureChallengeFailed(builder);
            LevelRushRallyChallengeSucceedConfiguration.ConfigureChallengeSucceed(builder);
        }
    }
}
