/*
 * Registers the card-received accumulation components with Autofac in two layers. The module layer
 * holds storage, settings and trigger; each is shared as one instance per lifetime scope tagged
 * "Authenticated", so resolving them needs such a scope up the chain. The feature layer registers
 * services that get a new instance per resolution. Among them, the message strategy depends on the
 * shared storage, settings and trigger.
 */
using Autofac;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Messaging.Dto;
using Monosyne;
using BRITEVEX.SlotoCardsV2.CardsReceivedAccumulation.Common.Analytics;
using BRITEVEX.SlotoCardsV2.CardsReceivedAccumulation.Common.Messaging;
using BRITEVEX.SlotoCardsV2.CardsReceivedAccumulation.Common.Notifier;
using BRITEVEX.SlotoCardsV2.CardsReceivedAccumulation.Common.Settings;
using BRITEVEX.SlotoCardsV2.CardsReceivedAccumulation.Common.Storage;
using BRITEVEX.SlotoCardsV2.CardsReceivedAccumulation.Common.Trigger;
using BRITEVEX.SlotoCardsV2.CardsReceivedAccumulation.Root.Interactor;
using BRITEVEX.SlotoCardsV2.CardsReceivedAccumulation.Root.Router;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Messaging;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Notifier;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Storage;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Triggers;

namespace BRITEVEX.SlotoCardsV2.CardsReceivedAccumulation.Bootstrap
{
    public static class CardsReceivedAccumulationScopeConfiguration
    {
        public static void ConfigureModuleScope(Autofac.ContainerBuilder builder)
        {
            // One registration exposed under two interfaces, so within an Authenticated scope both
            // resolve to the same storage instance. The same holds for the trigger below.
            builder.RegisterType<CardsReceivedAccumulationStorage>()
                .As<ICardsReceivedAccumulationStorage>()
                .As<ICardsReceivedStorage>()
                .InstancePerMatchingLifetimeScope("Authenticated");

            builder.RegisterType<CardsReceivedAccumulationSettings>()
                .As<ICardsReceivedAccumulationSettings>()
                .InstancePerMatchingLifetimeScope("Authenticated");

            builder.RegisterType<CardsReceivedAccumulationTrigger>()
                .As<ICardsReceivedAccumulationTrigger>()
                .As<ICardsReceivedTrigger>()
                .InstancePerMatchingLifetimeScope("Authenticated");

            // No lifetime is set, so Autofac's default applies and each resolution gets a new
            // extractor.
            builder.RegisterType<CardsReceivedAccumulationTriggerTypeExtractor>()
                .As<ICardsReceivedAccumulationTriggerTypeExtractor>();
        }

        public static void ConfigureFeatureScope(Autofac.ContainerBuilder builder)
        {
            builder.RegisterType<CardsReceivedAccumulationMessageObserveStrategy>()
                .As<ICardsReceivedMessageObserveStrategy>();

            builder.RegisterType<CardsReceivedAccumulationAnalytics>()
                .As<IAccumulationCardsReceivedAnalytics>();

            builder.RegisterType<CardsReceivedAccumulationNotifier>()
                .As<ICardsReceivedNotifier>();

            // Registered only as its concrete type, so it can be resolved only as
            // CardsReceivedAccumulationRootRouter.
            builder.RegisterType<CardsReceivedAccumulationRootRouter>();
            builder.RegisterType<CardsReceivedAccumulationRootInteractor>()
                .As<ICardsReceivedAccumulationRootInteractor>();
        }
    }
}
