/*
 * Autofac registrations for the ace challenge progress feature. ConfigureModule adds the command
 * binder, both event-bus commands, verification, config and the feature builder. ConfigureBuilder
 * adds the overlay, storage, root router, the loading and milestone progress parts, and the
 * error-handling registrations.
 */
using Autofac;
using BRITEVEX.Viper.Extensions;
using BRITEVEX.Viper.Extensions.ErrorHandlingV2.Bootstrap;
using SF.Common.View;
using BRITEVEX.SlotoCardsV2.AceChallengeProgress.Bootstrap.Command;
using BRITEVEX.SlotoCardsV2.AceChallengeProgress.Common.Configuration;
using BRITEVEX.SlotoCardsV2.AceChallengeProgress.Common.Storage;
using BRITEVEX.SlotoCardsV2.AceChallengeProgress.Common.Verification;
using BRITEVEX.SlotoCardsV2.AceChallengeProgress.MilestineProgress.Interactor;
using BRITEVEX.SlotoCardsV2.AceChallengeProgress.MilestineProgress.Presenter;
using BRITEVEX.SlotoCardsV2.AceChallengeProgress.MilestineProgress.View;
using BRITEVEX.SlotoCardsV2.AceChallengeProgress.Loading.Interactor;
using BRITEVEX.SlotoCardsV2.AceChallengeProgress.Loading.Presenter;
using BRITEVEX.SlotoCardsV2.AceChallengeProgress.Root.Presenter;

namespace BRITEVEX.SlotoCardsV2.AceChallengeProgress.Bootstrap
{
    public static class AceChallengeProgressScopeConfiguration
    {
        public static void ConfigureModule(ContainerBuilder builder)
        {
            // One binder instance is shared and can be resolved both as itself and as
            // IEventBusCommandsBinder.
            builder.RegisterType<AceChallengeProgressCommandsBinder>().SingleInstance().AsSelf().As<EventBus.Extensions.Commands.IEventBusCommandsBinder>();
            // The commands have no lifetime call, so Autofac's default gives a new instance on
            // each resolve.
            builder.RegisterType<CheckAvailabilityEventBusCommand>().AsSelf().As<EventBus.Extensions.Commands.IEventBusCommand>();
            builder.RegisterType<ShowAceChallengeProgressEventBusCommand>().AsSelf().As<EventBus.Extensions.Commands.IEventBusCommand>();
            builder.RegisterType<AceChallengeProgressVerification>().As<IAceChallengeProgressVerification>();
            builder.RegisterType<AceChallengeProgressConfig>().As<IAceChallengeProgressConfig>();

            // There is one feature builder per lifetime scope tagged "Authenticated"; Autofac
            // fails to resolve it outside such a scope.
            builder.RegisterType<AceChallengeProgressFeatureBuilder>().As<IAceChallengeProgressFeatureBuilder>()
                .AsSelf()
                .InstancePerMatchingLifetimeScope("Authenticated");

            RegisterViews(builder);
        }

        public static void ConfigureBuilder(ContainerBuilder builder)
        {
            builder.RegisterType<Overlay>().As<IOverlay>();
            // A single instance serves both the read and the mutable interface, so writes made
            // through one are seen through the other.
            builder.RegisterType<AceChallengeProgressStorage>().As<IAceChallengeProgressStorage>().As<IAceChallengeProgressStorageMutable>().SingleInstance();

            builder.RegisterType<AceChallengeProgressRootRouter>();

            builder.RegisterType<AceChallengeProgressLoadingPresenter>();
            builder.RegisterType<AceChallengeProgressLoadingInteractor>().As<IAceChallengeProgressLoadingInteractor>();

            // The milestone view is built by the CreateView extension inside a delegate, while its
            // presenter and interactor are registered by type.
            builder.Register(c => c.CreateView<AceChallengeMilestoneProgressView>()).As<IAceChallengeMilestoneProgressView>();
            builder.RegisterType<AceChallengeMilestoneProgressPresenter>();
            builder.RegisterType<AceChallengeMilestoneProgressInteractor>().As<IAceChallengeMilestoneProgressInteractor>();

            ErrorHandlingConfiguration.ConfigureBuilder(builder);
        }

        private static void RegisterViews(ContainerBuilder builder)
        {
            // ExternallyOwned keeps Autofac from disposing the view when its scope ends, so
            // disposal is left to its owner.
            builder.RegisterType<AceChallengeMilestoneProgressView>().ExternallyOwned();
        }
    }
}
