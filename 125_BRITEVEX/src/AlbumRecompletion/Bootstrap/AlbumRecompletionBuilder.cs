/*
 * Builds the album recompletion presentation for one context. Build stores the context, then hands
 * a child configuration to a PresentationBuilder, which uses the parent lifetime scope and the
 * thread environment's task scheduler and resolves AlbumRecompletionRootPresenter. The
 * configuration registers the context and its view context, then the presenters, interactors,
 * services, storage and views used by the loading, intro, offer, reward, info and error steps.
 * Most step views are created through CreateView and tied to the scope of their own presenter.
 */
using Autofac;
using Monosyne.Threading;
using BRITEVEX.AlbumRecompletion.API;
using BRITEVEX.AlbumRecompletion.Recompletion;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions;
using System.Threading.Tasks;

namespace BRITEVEX.AlbumRecompletion.Bootstrap
{
    internal class AlbumRecompletionBuilder : IAlbumRecompletionBuilder
    {
        private readonly ILifetimeScope _parentScope;
        /// <summary>
        /// Taken once at construction from the thread environment, so every presentation this
        /// instance builds runs on that scheduler.
        /// </summary>
        private readonly TaskScheduler _scheduler;
        /// <summary>
        /// Set by Build and read by PuzzleCardGameConfiguration, it holds the context of the latest
        /// Build call.
        /// </summary>
        private IAlbumRecompletionContext _context;

        public AlbumRecompletionBuilder(
            ILifetimeScope parentScope,
            IThreadEnvironment threadEnvironment)
        {
            _parentScope = parentScope;
            _scheduler = threadEnvironment.TaskScheduler;
        }

        public PresentationRoot Build(IAlbumRecompletionContext context)
        {
            // Must be assigned before the presentation is built, because the configuration
            // callback reads _context to register it and its view context.
            _context = context;
            
            return new PresentationBuilder(_parentScope, _scheduler)
                           .SetConfiguration(PuzzleCardGameConfiguration)
                           .Build<AlbumRecompletionRootPresenter>();
        }

        /// <summary>
        /// This child-container configuration is passed to PresentationBuilder, and it relies on
        /// _context having been set by Build.
        /// </summary>
        private void PuzzleCardGameConfiguration(ContainerBuilder builder)
        {
            // ExternallyOwned means the container does not dispose the supplied view context or
            // context when its scope ends, so their lifetime stays with whoever passed them in.
            builder.RegisterInstance(_context.ViewContext)
                .As<SF.Common.UI.IViewContext>()
                .ExternallyOwned();

            builder.RegisterInstance(_context)
                .As<IAlbumRecompletionContext>()
                .ExternallyOwned();

            builder.RegisterType<SF.Common.View.Overlay>()
                .As<SF.Common.View.IOverlay>();

            // Analytics is one shared instance within this container, so all steps report through
            // the same object.
            builder.RegisterType<Recompletion.Analytics.AlbumRecompletionAnalytics>()
                .As<Recompletion.Analytics.IAlbumRecompletionAnalytics>()
                .SingleInstance();

            builder.RegisterType<Recompletion.Loading.Presenter.AlbumRecompletionLoadingPresenter>();
            builder.RegisterType<Recompletion.Loading.Interactor.AlbumRecompletionLoadingInteractor>()
                .As<Recompletion.Loading.Interactor.IAlbumRecompletionLoadingInteractor>();

            // One storage instance serves both the read-only and the mutable interface, so writes
            // made through IAlbumRecompletionStorageMutable are seen by readers of
            // IAlbumRecompletionStorage.
            builder.RegisterType<Recompletion.RecompletionOffer.Storage.AlbumRecompletionStorage>()
                .As<Recompletion.RecompletionOffer.Storage.IAlbumRecompletionStorage>()
                .As<Recompletion.RecompletionOffer.Storage.IAlbumRecompletionStorageMutable>()
                .SingleInstance();
            
            builder.RegisterType<Recompletion.Intro.Interactor.AlbumRecompletionIntroInteractor>()
                .As<Recompletion.Intro.Interactor.IAlbumRecompletionIntroInteractor>();

            builder.RegisterType<Recompletion.Intro.Presenter.AlbumRecompletionIntroPresenter>();
            // The intro view is made through CreateView and limited to the intro presenter's
            // scope, and the offer, reward and info views below follow the same pattern.
            builder.Register(c => c.CreateView<Recompletion.Intro.View.AlbumRecompletionIntroView>())
                .As<Recompletion.Intro.View.IAlbumRecompletionIntroView>()
                .InScopeOf(typeof(Recompletion.Intro.Presenter.AlbumRecompletionIntroPresenter));

            builder.RegisterType<AlbumRecompletionPresenter>();

            builder.RegisterType<Recompletion.RecompletionOffer.Presenter.AlbumRecompletionPopupPresenter>();
            builder.RegisterType<Recompletion.RecompletionOffer.Interactor.AlbumRecompletionInteractor>()
                .As<Recompletion.RecompletionOffer.Interactor.IAlbumRecompletionInteractor>();
            builder.RegisterType<Recompletion.RecompletionOffer.Service.AlbumRecompletionService>()
                .As<Recompletion.RecompletionOffer.Service.IAlbumRecompletionService>();
            builder.Register(c => c.CreateView<Recompletion.RecompletionOffer.View.AlbumRecompletionView>())
                .As<Recompletion.RecompletionOffer.View.IAlbumRecompletionView>()
                .InScopeOf(typeof(Recompletion.RecompletionOffer.Presenter.AlbumRecompletionPopupPresenter));

            builder.RegisterType<Recompletion.Reward.Presenter.AlbumRecompletionRewardPresenter>();
            builder.RegisterType<Recompletion.Reward.Presenter.AlbumRecompletionRewardAnimator>()
                .As<Recompletion.Reward.Presenter.IAlbumRecompletionRewardAnimator>();
            builder.RegisterType<Recompletion.Reward.Presenter.AlbumRecompletionRewardValueFormatter>()
                .As<Recompletion.Reward.Presenter.IAlbumRecompletionRewardValueFormatter>();
            builder.RegisterType<Recompletion.Reward.Interactor.AlbumRecompletionRewardInteractor>()
                .As<Recompletion.Reward.Interactor.IAlbumRecompletionRewardInteractor>();
            builder.Register(c => c.CreateView<Recompletion.Reward.View.AlbumRecompletionRewardView>())
                .As<Recompletion.Reward.View.IAlbumRecompletionRewardView>()
                .InScopeOf(typeof(Recompletion.Reward.Presenter.AlbumRecompletionRewardPresenter));

            builder.RegisterType<Recompletion.Info.Presenter.AlbumRecompletionInfoPresenter>();
            builder.Register(c => c.CreateView<Recompletion.Info.View.AlbumRecompletionInfoView>())
                .As<Recompletion.Info.View.IAlbumRecompletionInfoView>()
                .InScopeOf(typeof(Recompletion.Info.Presenter.AlbumRecompletionInfoPresenter));

            builder.RegisterType<Recompletion.Info.Interactor.AlbumRecompletionInfoInteractor>()
                .As<Recompletion.Info.Interactor.IAlbumRecompletionInfoInteractor>();

            builder.RegisterType<Recompletion.ErrorHandling.AlbumRecompletionErrorPresenter>();
            // The generic error popup has no InScopeOf restriction, unlike the step views above.
            builder.Register(c => c.CreateView<CommonViews.Popups.GenericErrorPopup>())
                .As<CommonViews.Popups.IGenericErrorPopup>();     
            
            builder.RegisterType<Recompletion.AssetsProvider.RecompletionDynamicAssetsProvider>()
                .As<Recompletion.AssetsProvider.IRecompletionDynamicAssetsProvider>();
        }
    }
}
