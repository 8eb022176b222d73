/*
 * Autofac setup for the Whammy minigame at three levels. ConfigureModule registers module-wide
 * types, including the command binder, the start command and the shared game storage.
 * ConfigureMonitoringBuilder fills the scope that listens for notifications, and ConfigureBuilder
 * fills the scope of one running game with its screens, services and views. Each scope registers
 * its context and that context's ViewContext as externally owned instances, so disposing the scope
 * leaves them to their creator.
 */
using Autofac;
using SF.Common.UI;
using SF.Common.Utils;
using SF.Common.View;
using BRITEVEX.CommonViews.Popups;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.Viper.Extensions.Bootstrap;
using BRITEVEX.Viper.Extensions.ErrorHandlingV2.Bootstrap;
using BRITEVEX.Viper.Extensions.Messaging;
using BRITEVEX.WhammyMinigame.Api.Context;
using BRITEVEX.WhammyMinigame.Api.EventBus;
using BRITEVEX.WhammyMinigame.Api.Viper;
using BRITEVEX.WhammyMinigame.Game.Analytics;
using BRITEVEX.WhammyMinigame.Game.Loading.Bootstrapper;
using BRITEVEX.WhammyMinigame.Game.Loading.Command;
using BRITEVEX.WhammyMinigame.Game.MainScreen.Bootstrapper;
using BRITEVEX.WhammyMinigame.Game.MainScreen.View;
using BRITEVEX.WhammyMinigame.Game.RewardScreen.Bootstrapper;
using BRITEVEX.WhammyMinigame.Game.RewardScreen.View;
using BRITEVEX.WhammyMinigame.Game.Service.Bootstrapper;
using BRITEVEX.WhammyMinigame.Monitoring.Common.Storage;
using BRITEVEX.WhammyMinigame.Monitoring.Notification.Bootstrapper;
using BRITEVEX.WhammyMinigame.Monitoring.Recovery.Bootstrapper;
using BRITEVEX.WhammyMinigame.Root.Command;
using BRITEVEX.WhammyMinigame.Root.Storage;
using SF.Common.Time;

namespace BRITEVEX.WhammyMinigame.Root.Bootstrapper
{
    public static class WhammyMinigameConfiguration
    {
        public static void ConfigureBuilder(ContainerBuilder builder, IWhammyMinigameContext context)
        {
            builder.RegisterInstance(context).As<IWhammyMinigameContext>().ExternallyOwned();
            // The context's ViewContext is registered separately as IViewContext so types in the
            // scope can take it directly.
            builder.RegisterInstance(context.ViewContext).As<IViewContext>().ExternallyOwned();

            ViperConfiguration.ConfigureBuilder(builder);

            WhammyMinigameLoadingConfiguration.ConfigureBuilder(builder);
            WhammyMinigameMainScreenConfiguration.ConfigureBuilder(builder);
            WhammyMinigameServiceConfiguration.ConfigureBuilder(builder);
            WhammyMinigameRewardScreenConfiguration.ConfigureBuilder(builder);
            ErrorHandlingConfiguration.ConfigureBuilder(builder);

            builder.RegisterType<Overlay>().As<IOverlay>();

            builder.RegisterType<CountDownTimer>();
            // RandomProvider is a single instance, so all its consumers share one, while the
            // overlay, timer and delay wrapper are created per dependency.
            builder.RegisterType<RandomProvider>().As<IRandomProvider>().SingleInstance();
            builder.RegisterType<DelayWrapper>().As<IDelayWrapper>();
            RegisterViews(builder);
        }

        private static void RegisterViews(ContainerBuilder builder)
        {
            builder.RegisterType<WhammyMinigameMainScreenView>();
            builder.RegisterType<WhammyMinigameMainScreenItemView>();
            builder.RegisterType<WhammyMinigameRewardScreenView>();
            builder.RegisterType<GenericErrorPopup>();
        }

        public static void ConfigureMonitoringBuilder(ContainerBuilder builder, IWhammyMinigameMonitoringContext context)
        {
            builder.RegisterInstance(context).As<IWhammyMinigameMonitoringContext>().ExternallyOwned();
            builder.RegisterInstance(context.ViewContext).As<IViewContext>().ExternallyOwned();
            // Registered as its own type, since the monitoring builder builds around the root
            // presenter by its concrete type.
            builder.RegisterType<WhammyMinigameMonitoringRootPresenter>();
            // The messaging service is a single instance here, shared by the notification service
            // registered next.
            builder.RegisterType<MessagingService>().As<IMessagingService>().SingleInstance();

            WhammyMinigameNotificationConfiguration.ConfigureBuilder(builder);
        }

        public static void ConfigureModule(ContainerBuilder builder)
        {
            // Externally owned, so the container does not dispose the module starter.
            builder.RegisterType<WhammyMinigameModuleStarter>()
                .As<BRITEVEX.Orchestrator.Registration.IFeatureModuleStartable>().ExternallyOwned();

            builder.RegisterType<WhammyMinigameMonitoringRootController>()
                .ExternallyOwned();

            builder.RegisterType<WhammyMinigameBuilder>().As<IWhammyMinigameBuilder>();
            builder.RegisterType<WhammyMinigameMinigameMonitoringBuilder>().As<IWhammyMinigameMonitoringBuilder>();

            // The binder is a single instance registered both as IEventBusCommandsBinder and as
            // its own type, so either lookup returns the same binder.
            builder.RegisterType<EventBusCommand.WhammyMinigameCommandsBinder>()
                .As<EventBus.Extensions.Commands.IEventBusCommandsBinder>()
                .AsSelf()
                .SingleInstance();

            // The start command has no single-instance registration, so each resolve creates a new
            // one.
            builder.RegisterType<EventBusCommand.StartWhammyMinigameEventBusCommand>().As<EventBus.Extensions.Commands.IEventBusCommand>().AsSelf();


            builder.RegisterType<WhammyMinigameStartGameCommand>().As<IWhammyMinigameStartGameCommand>();
            builder.RegisterType<WhammyMinigameLoadImageCommand>().As<IWhammyMinigameLoadImageCommand>();


            builder.RegisterType<WhammyMinigameFeatureStorage>().As<IWhammyMinigameFeatureStorage>().SingleInstance();
            // Registered as a single instance, so the notification and recovery interactors that
            // resolve it from this container share one queue, and an id from both sources is
            // queued once.
            builder.RegisterType<WhammyMinigameGamesStorage>().As<IWhammyMinigameGamesStorage>().SingleInstance();
            builder.RegisterType<WhammyMinigameAnalytics>().As<IWhammyMinigameAnalytics>();

            // Recovery types are registered at module level, unlike notification types, which go
            // into the monitoring scope.
            WhammyMinigameRecoveryConfiguration.ConfigureBuilder(builder);
        }
    }
}
