/*
 * Autofac registrations for the regular Cards Received mode, in three static groups.
 * ConfigureModuleScope registers the regular storage under three interfaces as a single instance
 * per "Authenticated" scope. ConfigureFeatureScope registers the message strategy, analytics,
 * trigger, root and flow routers, interactors, presenters, view resolver and view data factory
 * used inside the feature scope that CardsReceivedBuilder opens. RegisterViews registers the view
 * types.
 */
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Messaging.Dto;
using Autofac;
using BRITEVEX.SlotoCardsV2.CardsReceived.Analytics;
using BRITEVEX.SlotoCardsV2.CardsReceived.Flow;
using BRITEVEX.SlotoCardsV2.CardsReceived.Flow.Interactor;
using BRITEVEX.SlotoCardsV2.CardsReceived.Interactor;
using BRITEVEX.SlotoCardsV2.CardsReceived.Messaging;
using BRITEVEX.SlotoCardsV2.CardsReceived.Presenter;
using BRITEVEX.SlotoCardsV2.CardsReceived.Root.Interactor;
using BRITEVEX.SlotoCardsV2.CardsReceived.Root.Router;
using BRITEVEX.SlotoCardsV2.CardsReceived.Storage;
using BRITEVEX.SlotoCardsV2.CardsReceived.Triggers;
using BRITEVEX.SlotoCardsV2.CardsReceived.View;
using BRITEVEX.SlotoCardsV2.CardsReceived.View.ViewData;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Messaging;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Storage;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Triggers;

namespace BRITEVEX.SlotoCardsV2.CardsReceived.Bootstrap
{
    public static class CardsReceivedRegularScopeConfiguration
    {
        public static void ConfigureModuleScope(ContainerBuilder builder)
        {
            // One instance serves all three interfaces within the nearest lifetime scope tagged
            // "Authenticated", so writes through the mutable interface are seen by readers of the
            // others; Autofac fails to resolve it in a scope that has no such tagged ancestor.
            builder.RegisterType<RegularCardsReceivedStorage>()
                .As<IRegularCardsReceivedStorage>()
                .As<IRegularCardsReceivedStorageMutable>()
                .As<ICardsReceivedStorage>()
                .InstancePerMatchingLifetimeScope("Authenticated");
        }

        public static void ConfigureFeatureScope(ContainerBuilder builder)
        {
            // These registrations set no lifetime, so Autofac's default applies and each resolve
            // creates a new instance.
            builder.RegisterType<RegularCardsReceivedMessageObserveStrategy>()
                .As<ICardsReceivedMessageObserveStrategy>();

            builder.RegisterType<CardsReceivedAnalytics>().As<ICardsReceivedAnalytics>();

            builder.RegisterType<CardsReceivedRegularTrigger>()
                .As<ICardsReceivedTrigger>();

            // Routers and presenters are registered by their own class only, so they are resolved
            // by class rather than through an interface.
            builder.RegisterType<CardsReceivedRegularRootRouter>();
            builder.RegisterType<CardsReceivedRegularRootInteractor>().As<ICardsReceivedRegularRootInteractor>();

            builder.RegisterType<CardsReceivedRegularFlowRouter>();
            builder.RegisterType<CardsReceivedRegularFlowInteractor>().As<ICardsReceivedRegularFlowInteractor>();

            builder.RegisterType<CardsReceivedPresenter>();
            builder.RegisterType<CardsReceivedInteractor>().As<ICardsReceivedInteractor>();
            builder.RegisterType<CardsReceivedPopupPresenter>();
            builder.RegisterType<CardsReceivedPopupViewResolver>().As<ICardsReceivedPopupViewResolver>();
            builder.RegisterType<CardsReceivedViewDataFactory>().As<ICardsReceivedViewDataFactory>();
        }

        public static void RegisterViews(ContainerBuilder builder)
        {
            builder.RegisterType<CardsReceivedPopupView>();

            builder.RegisterType<CardsReceivedPackagePopupView>();
            builder.RegisterType<InnerCircleIndication>();
        }
    }
}
