/*
 * Autofac registrations for the reward notification feature, on two levels. ConfigureModule
 * registers the notification builder and the milestone and step sub-modules in the outer
 * container. ConfigureBuilder registers the services and presenters that the builder's
 * presentation scope resolves, including the root listener presenter. Types marked SingleInstance
 * get one shared instance for each container built from these registrations; the rest are created
 * anew on each resolve.
 */
using Autofac;
using BRITEVEX.Viper.Extensions.Messaging;
using BRITEVEX.XHunt.Common.Bootstrap;
using BRITEVEX.XHunt.Common.Config;
using BRITEVEX.XHunt.Common.Interactor;
using BRITEVEX.XHunt.Common.Service;
using BRITEVEX.XHunt.RewardNotification.Common.Builder;
using BRITEVEX.XHunt.RewardNotification.Common.Interactor;
using BRITEVEX.XHunt.RewardNotification.Common.Presenter;
using BRITEVEX.XHunt.RewardNotification.Common.Storage;
using BRITEVEX.XHunt.RewardNotification.MilestoneReward.Bootstrap;
using BRITEVEX.XHunt.RewardNotification.MilestoneReward.Presenter;
using BRITEVEX.XHunt.RewardNotification.StepNotification.Bootstrap;

namespace BRITEVEX.XHunt.RewardNotification.Common.Bootstrap
{
    public static class XHuntRewardNotificationConfiguration
    {
        public static void ConfigureModule(ContainerBuilder builder)
        {
            builder.RegisterType<XHuntRewardNotificationNotificationBuilder>().As<IXHuntRewardNotificationBuilder>();
            // The sub-modules add their own outer registrations next to the builder.
            XHuntMilestoneRewardConfiguration.ConfigureModule(builder);
            XHuntStepNotificationConfiguration.ConfigureModule(builder);
        }

        public static void ConfigureBuilder(ContainerBuilder builder)
        {
            builder.RegisterType<XHuntSkuTextProvider>().As<IXHuntSkuTextProvider>();
            // There is one messaging service for each presentation scope built from this
            // configuration.
            builder.RegisterType<MessagingService>().As<IMessagingService>().SingleInstance();

            builder.RegisterType<XHuntNotificationService>().As<IXHuntNotificationService>();
            // The progress service and storage are single instances, so every consumer in the
            // scope sees the same progress state.
            builder.RegisterType<XHuntProgressService>().As<IXHuntProgressService>().SingleInstance();
            builder.RegisterType<XHuntProgressStorage>().As<IXHuntProgressStorage>().SingleInstance();
            builder.RegisterType<XHuntNotificationRewardListener>().As<IXHuntRewardNotificationListener>();
            builder.RegisterType<XHuntConfigProvider>().As<IXHuntConfigProvider>();
            builder.RegisterType<XHuntMachineActivityListener>().As<IXHuntMachineActivityListener>();

            // Registered as itself, because the builder resolves it by concrete type as the root
            // presenter.
            builder.RegisterType<XHuntNotificationsListenerPresenter>();

            builder.RegisterType<XHuntMilestoneLoadingPresenter>();
            XHuntMilestoneRewardConfiguration.ConfigureBuilder(builder);

            XHuntStepNotificationConfiguration.ConfigureBuilder(builder);
            // The notifications storage is shared too, so one instance holds the notification data
            // for the whole scope.
            builder.RegisterType<XHuntNotificationsStorage>().As<IXHuntNotificationsStorage>().SingleInstance();
        }
    }
}
