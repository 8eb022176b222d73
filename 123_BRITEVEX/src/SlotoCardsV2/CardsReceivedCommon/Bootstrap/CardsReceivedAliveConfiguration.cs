/*
 * Registers the card-received and card-gift services with an Autofac ContainerBuilder and fixes
 * each one's lifetime. Types marked with the "Authenticated" matching scope get one instance per
 * lifetime scope carrying that tag. The two command binders are container-wide singletons, and the
 * rest default to a new instance per resolve. Both binders are exposed as IEventBusCommandsBinder,
 * both event bus commands as IEventBusCommand, and both triggers as ICardsReceivedTrigger, so
 * resolving a collection of one of those interfaces yields every registration for it.
 * RegisterViews is a separate entry point for view types.
 */
using Autofac;
using BRITEVEX.SlotoCardsV2.CardsReceived.Analytics;
using BRITEVEX.SlotoCardsV2.CardsReceived.Bootstrap;
using BRITEVEX.SlotoCardsV2.CardsReceived.Command;
using BRITEVEX.SlotoCardsV2.CardsReceived.View.Animation;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Command;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Configuration;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Helper;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Messaging;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Service;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Storage;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Triggers;
using EventBus.Extensions.Commands;

namespace BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Bootstrap
{
    public static class CardsReceivedAliveConfiguration
    {
        public static void Configure(global::Autofac.ContainerBuilder builder)
        {
            // Resolving this from a scope that has no "Authenticated" tag above it makes Autofac
            // throw, so consumers must live inside that tagged scope.
            builder.RegisterType<CardsReceivedBuilder>()
                .AsSelf()
                .As<ICardsReceivedBuilder>()
                .InstancePerMatchingLifetimeScope("Authenticated");

            // ExternallyOwned means the container never disposes this controller, so whoever
            // resolves it is responsible for its disposal. It is resolvable only as its concrete
            // type.
            builder.RegisterType<CardsReceivedController>().ExternallyOwned();

            builder.RegisterType<CardsReceivedCommandsBinder>()
                .AsSelf()
                .As<IEventBusCommandsBinder>()
                .SingleInstance();

            // No lifetime is given, so Autofac's default applies and each resolve creates a new
            // command.
            builder.RegisterType<ShowCardsReceivedEventBusCommand>()
                .AsSelf()
                .As<IEventBusCommand>();

            builder.RegisterType<ShowCardsReceivedCommand>()
                .As<IShowCardsReceivedCommand>();
            
            builder.RegisterType<CardsReceivedEventArgsBuilder>()
                .As<ICardsReceivedEventArgsBuilder>();

            builder.RegisterType<CardsReceivedAnalytics>()
                .As<ICardsReceivedAnalytics>();

            builder.RegisterType<CardsReceivedOfflineMessageHandler>()
                .As<ICardsReceivedOfflineMessageHandler>()
                .InstancePerMatchingLifetimeScope("Authenticated");

            builder.RegisterType<GalleryHelper>()
                .As<IGalleryHelper>();
            
            // Within one tagged scope, the same trigger instance serves both interfaces. The
            // exit-machine trigger below follows the same pattern.
            builder.RegisterType<CardsReceivedLoginTrigger>()
                .As<ICardsReceivedLoginTrigger>()
                .As<ICardsReceivedTrigger>()
                .InstancePerMatchingLifetimeScope("Authenticated");
            builder.RegisterType<CardsReceivedExitMachineTrigger>()
                .As<ICardsReceivedExitMachineTrigger>()
                .As<ICardsReceivedTrigger>()
                .InstancePerMatchingLifetimeScope("Authenticated");

            builder.RegisterType<CardsReceivedCommonConfig>()
                .As<ICardsReceivedCommonConfig>();

            builder.RegisterType<LoadCardsReceivedAssetsCommand>()
                .As<ILoadCardsReceivedAssetsCommand>();

            builder.RegisterType<CardsReceivedTextsProvider>()
                .As<ICardsReceivedTextsProvider>()
                .InstancePerMatchingLifetimeScope("Authenticated");

            // The storage is exposed only through its mutable interface here.
            builder.RegisterType<CardsReceivedLoadingStateStorage>()
                .As<ICardsReceivedLoadingStateStorageMutable>()
                .InstancePerMatchingLifetimeScope("Authenticated");

            builder.RegisterType<StoreCardsGiftCommand>()
                .As<IStoreCardsGiftCommand>();

            builder.RegisterType<ShowCardsGiftEventBusCommand>()
                .AsSelf()
                .As<IEventBusCommand>();

            builder.RegisterType<ShowCardsGiftCommandsBinder>()
                .AsSelf()
                .As<IEventBusCommandsBinder>()
                .SingleInstance();

            builder.RegisterType<CardsGiftAwaiter>()
                .As<ICardsGiftAwaiter>();

            builder.RegisterType<CardsGiftSettingsProvider>()
                .As<ICardsGiftSettingsProvider>();
        }

        public static void RegisterViews(global::Autofac.ContainerBuilder builder)
        {
            builder.RegisterType<AnimatedCard>();
        }
    }
}
