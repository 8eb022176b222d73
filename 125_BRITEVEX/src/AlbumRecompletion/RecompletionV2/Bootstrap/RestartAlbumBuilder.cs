/*
 * Builds the presentation root for the restart-album flow in its own container configuration under
 * the parent lifetime scope. Build first stores the incoming context and then hands
 * RestartAlbumConfiguration to the PresentationBuilder as the registration callback. That callback
 * reads the stored context to register its view context, together with the overlay, the loading
 * and popup presenters, their interactors, the service, the popup view, error handling and the
 * dynamic assets provider.
 */
using Autofac;
using Monosyne.Threading;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.AlbumRecompletion.API.Restart;
using BRITEVEX.AlbumRecompletion.Common.AssetsProvider;
using BRITEVEX.AlbumRecompletion.Common.Error.Bootstrap;
using BRITEVEX.AlbumRecompletion.RecompletionV2.Loading.Interactor;
using BRITEVEX.AlbumRecompletion.RecompletionV2.Loading.Presenter;
using BRITEVEX.AlbumRecompletion.RecompletionV2.Popup.Interactor;
using BRITEVEX.AlbumRecompletion.RecompletionV2.Popup.Presenter;
using BRITEVEX.AlbumRecompletion.RecompletionV2.Popup.Service;
using BRITEVEX.AlbumRecompletion.RecompletionV2.Popup.View;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions;

namespace BRITEVEX.AlbumRecompletion.RecompletionV2.Bootstrap
{
    internal class RestartAlbumBuilder : IRestartAlbumBuilder
    {
        private readonly ILifetimeScope _parentScope;
        /// <summary>
        /// Taken from the thread environment once and passed to every PresentationBuilder, so all
        /// roots built here run on that scheduler.
        /// </summary>
        private readonly System.Threading.Tasks.TaskScheduler _scheduler;

        /// <summary>
        /// Written by Build and read by RestartAlbumConfiguration; a later Build call replaces it,
        /// so each configuration sees the context of the Build that triggered it.
        /// </summary>
        private IRestartAlbumContext _context;

        public RestartAlbumBuilder(ILifetimeScope parentScope, 
            IThreadEnvironment threadEnvironment)
        {
            _parentScope = parentScope;
            _scheduler = threadEnvironment.TaskScheduler;
        }

        public PresentationRoot Build(IRestartAlbumContext context)
        {
            _context = context;
            
            return new PresentationBuilder(_parentScope, _scheduler)
                .SetConfiguration(RestartAlbumConfiguration)
                .Build<RestartAlbumRootPresenter>();
        }

        private void RestartAlbumConfiguration(ContainerBuilder builder)
        {
            // Marked externally owned so that disposing the flow's scope leaves the caller's view
            // context alone.
            builder.RegisterInstance(_context.ViewContext)
                .As<IViewContext>()
                .ExternallyOwned();
            builder.RegisterType<Overlay>()
                .As<IOverlay>();
            
            builder.RegisterType<RestartAlbumLoadingPresenter>();
            builder.RegisterType<RestartAlbumLoadingInteractor>()
                .As<IRestartAlbumLoadingInteractor>();

            builder.RegisterType<RestartAlbumPopupPresenter>();
            builder.RegisterType<RestartAlbumPopupInteractor>()
                .As<IRestartAlbumPopupInteractor>();
            builder.RegisterType<RestartAlbumService>()
                .As<IRestartAlbumService>();
            // The popup view is created by CreateView and shared within the scope of
            // RestartAlbumPopupPresenter, so each presenter scope gets its own view instance.
            builder.Register(c => c.CreateView<RestartAlbumPopupView>())
                .As<IRestartAlbumPopupView>()
                .InScopeOf(typeof(RestartAlbumPopupPresenter));

            RecompletionErrorHandlingConfiguration.ConfigureBuilder(builder);
            builder.RegisterType<DynamicAssetsProvider>().As<IDynamicAssetsProvider>();
        }
    }
}
