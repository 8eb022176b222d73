using Autofac;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Configuration;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Interactor;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Loader;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Messaging;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Notifier;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Presenter;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.ReceivedCard.Builder;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Restoring.Interactor;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Restoring.Presenter;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Triggers;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Completion.Router;

namespace BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Bootstrap
{
    public static class CardsReceivedCommonConfiguration
    {
        /// <summary>
        /// Registers the presenters, routers and interactors of the card-received feature scope.
        /// Presenters and routers are registered as their concrete types, and interactors, notifier
        /// and observers are registered behind interfaces. All of these use Autofac's default of a
        /// new instance per resolve.
        /// </summary>
        public static void ConfigureFeatureScope(global::Autofac.ContainerBuilder builder)
        {
            builder.RegisterType<CardsReceivedFacadePresenter>();
            builder.RegisterType<CardsReceivedFacadeInteractor>()
                .As<ICardsReceivedFacadeInteractor>();
            
            builder.RegisterType<CardsReceivedFlowRouter>();
            builder.RegisterType<CardsReceivedResultPresenter>();
            builder.RegisterType<CardsReceivedCompletionRouter>();
            builder.RegisterType<CardsReceivedFlowRouterInteractor>()
                .As<ICardsReceivedFlowRouterInteractor>();

            builder.RegisterType<CardsReceivedLoadingPresenter>();
            builder.RegisterType<CardsReceivedLoadingInteractor>()
                .As<ICardsReceivedLoadingInteractor>();

            builder.RegisterType<CardsReceivedCommonNotifier>()
                .As<ICardsReceivedCommonNotifier>();

            // SingleInstance gives one shared loader for the container or scope this builder
            // configures. That instance is reused by every presenter and interactor that depends
            // on it.
            builder.RegisterType<AffectedCardsLoader>()
                .As<IAffectedCardsLoader>()
                .SingleInstance();

            // Like the loader above, the card state builder is shared rather than created per
            // resolve.
            builder.RegisterType<ReceivedCardStateBuilder>()
                .As<IReceivedCardStateBuilder>()
                .SingleInstance();

            builder.RegisterType<CardsReceivedMessageObserver>()
                .As<ICardsReceivedMessageObserver>();

            builder.RegisterType<CardsReceivedTriggersObserver>()
                .As<ICardsReceivedTriggersObserver>();

            builder.RegisterType<CardsReceivedRestoringInteractor>()
                .As<ICardsReceivedRestoringInteractor>();

            // The restoring presenter is resolvable only as its concrete type, while its
            // interactor above is resolved through ICardsReceivedRestoringInteractor.
            builder.RegisterType<CardsReceivedRestoringPresenter>();
        }
    }
}
