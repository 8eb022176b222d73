/*
 * Supplies the registrations for one built instance of the feature: the root presenter, the
 * loading, play-now, play-flow and collect-and-play presenters, two interactors and the play-now
 * tutorial service. The ViperFeatureBuilder base hands Configuration a ContainerBuilder. It
 * receives the parent lifetime scope and thread environment through its constructor, while the
 * generic arguments fix the root presenter type and the context type the feature is built with.
 */
using Autofac;
using Monosyne.Threading;
using BRITEVEX.ElevatorMiniGameAsSku.Flow.CollectAndPlay.Loading.Presenter;
using BRITEVEX.ElevatorMiniGameAsSku.Flow.CollectAndPlay.PlayNow.Interactor;
using BRITEVEX.ElevatorMiniGameAsSku.Flow.CollectAndPlay.PlayNow.Presenter;
using BRITEVEX.ElevatorMiniGameAsSku.Flow.CollectAndPlay.Presenter;
using BRITEVEX.ElevatorMiniGameAsSku.Flow.CollectAndPlay.Tutorial.Service;
using BRITEVEX.ElevatorMiniGameAsSku.Flow.Play.Presenter;
using BRITEVEX.ElevatorMiniGameAsSku.Root.Content;
using BRITEVEX.ElevatorMiniGameAsSku.Root.Interactor;
using BRITEVEX.ElevatorMiniGameAsSku.Root.Presenter;
using BRITEVEX.Viper.Extensions.Builder;

namespace BRITEVEX.ElevatorMiniGameAsSku.Bootstrap
{
    public class ElevatorMiniGameAsSkuFeatureBuilder: ViperFeatureBuilder<ElevatorMiniGameAsSkuRootPresenter, ElevatorMiniGameAsSkuContext>,
        IElevatorMiniGameAsSkuFeatureBuilder
    {
        public ElevatorMiniGameAsSkuFeatureBuilder(ILifetimeScope parentLifetimeScope, IThreadEnvironment threadEnvironment)
            : base(parentLifetimeScope, threadEnvironment)
        {
        }

        protected override void Configuration(ContainerBuilder builder)
        {
            // Presenters are registered as their concrete types only, so they must be resolved by
            // class, not by interface. With no lifetime set, each resolve creates a new presenter.
            builder.RegisterType<ElevatorMiniGameAsSkuRootPresenter>();
            
            builder.RegisterType<ElevatorMiniGamePlayNowPopupLoadingPresenter>();
            builder.RegisterType<ElevatorMiniGamePlayNowPopupPresenter>();
            builder.RegisterType<ElevatorMiniGameAsSkuPlayFlowPresenter>();
            builder.RegisterType<ElevatorMiniGameAsSkuCollectAndPlayFlowPresenter>();
            
            // Interactors and the tutorial service are registered behind interfaces, so presenters
            // depend on the abstractions. Without an As clause, resolving by interface would fail.
            builder.RegisterType<ElevatorMiniGameSkuTriggerInteractor>().As<IElevatorMiniGameSkuTriggerInteractor>();
            builder.RegisterType<ElevatorMiniGamePlayNowPopupInteractor>().As<IElevatorMiniGamePlayNowPopupInteractor>();
            
            builder.RegisterType<ElevatorMiniGameAsSkuPlayNowPopupTutorialService>().As<IElevatorMiniGameAsSkuPlayNowPopupTutorialService>();
        }
    }
}
