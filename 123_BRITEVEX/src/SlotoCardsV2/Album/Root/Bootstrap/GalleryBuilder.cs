/*
 * Builds the gallery's presentation tree. Build hands a PresentationBuilder the parent Autofac
 * scope and the thread environment's task scheduler, lets Configuration fill the ContainerBuilder,
 * and resolves GalleryRootPresenter as the root. Configuration first registers the caller's
 * gallery context and its view context as externally owned instances, then a root controller
 * created on resolve, then the gallery's own presenters and interactors. It then passes the same
 * builder to each feature module's configuration and finally to the view registrations. The
 * context given to Build is captured by the configuration lambda, so every registration in one
 * tree sees that same context.
 */
using System.Threading.Tasks;
using BRITEVEX.SlotoCardsV2.Album.Common.Bootstrap;
using BRITEVEX.SlotoCardsV2.Album.Common.Interactor;
using BRITEVEX.SlotoCardsV2.Album.Card.Bootstrap;
using BRITEVEX.SlotoCardsV2.Album.Album.Bootstrap;
using BRITEVEX.SlotoCardsV2.Album.AlbumSet.Bootstrap;
using BRITEVEX.SlotoCardsV2.Album.BackgroundSound.Bootstrap;
using BRITEVEX.SlotoCardsV2.Album.Loading.Interactor;
using BRITEVEX.SlotoCardsV2.Album.Loading.Presenter;
using BRITEVEX.SlotoCardsV2.Album.Rules.Bootstrap;
using BRITEVEX.SlotoCardsV2.Album.Archive.Bootstrap;
using BRITEVEX.SlotoCardsV2.Album.Root.Presenter;
using BRITEVEX.SlotoCardsV2.ErrorHandling.Bootstrap;
using BRITEVEX.SlotoCardsV2.StarterKit.Bootstrap;
using BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Bootstrap;
using Autofac;
using Monosyne.Threading;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions.Bootstrap;
using BRITEVEX.SlotoCardsV2.API;
using BRITEVEX.SlotoCardsV2.API.Gallery;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using BRITEVEX.AutofacExtensions.Factories;

namespace BRITEVEX.SlotoCardsV2.Album.Root.Bootstrap
{
    public class GalleryBuilder : IGalleryBuilder
    {
        private readonly ILifetimeScope _parentScope;
        private readonly TaskScheduler _scheduler;
        private readonly IControllerFactory _controllerFactory;

        public GalleryBuilder(ILifetimeScope parentScope, IThreadEnvironment threadEnvironment, IControllerFactory controllerFactory)
        {
            _parentScope = parentScope;
            // Only the scheduler is kept from the thread environment, and it is read once, here in
            // the constructor.
            _scheduler = threadEnvironment.TaskScheduler;
            _controllerFactory = controllerFactory;
        }

        public Viper.PresentationRoot Build(IGalleryContext context)
        {
            return new PresentationBuilder(_parentScope, _scheduler)
                .SetConfiguration(b => Configuration(b, context))
                .Build<GalleryRootPresenter>();
        }

        private void Configuration(ContainerBuilder builder, IGalleryContext context)
        {
            ViperConfiguration.ConfigureBuilder(builder);
            // ExternallyOwned keeps the container from disposing the view context and the gallery
            // context when the presentation scope ends, so the caller keeps ownership of both.
            builder.RegisterInstance(context.ViewContext).As<IViewContext>().ExternallyOwned();
            builder.RegisterInstance(context).As<IGalleryContext>().ExternallyOwned();
            // The controller is built and started inside the registration delegate, so it only
            // exists once something resolves ControllerBase; under Autofac's default lifetime,
            // each such resolve creates and starts a new one.
            builder.Register(_ => BuildRootController(_controllerFactory, context.ViewContext)).As<ControllerBase>();
            
            builder.RegisterType<GalleryPresenter>();
            builder.RegisterType<AlbumUrlResolver>().As<IAlbumUrlResolver>();
            builder.RegisterType<GalleryLoadingInteractor>().As<IGalleryLoadingInteractor>();
            builder.RegisterType<GalleryLoadingPresenter>();
            builder.RegisterType<GalleryStartGamesPresenter>();
            builder.RegisterType<GalleryStartTutorialPresenter>();

            // Module configurations run after the gallery's own types; in Autofac the last
            // registration of a service becomes its default, so a module that registers the same
            // service replaces the one above.
            AlbumCommonConfiguration.ConfigureBuilder(builder);
            AlbumSetConfiguration.ConfigureBuilder(builder);
            AlbumConfiguration.ConfigureBuilder(builder);
            RulesConfiguration.ConfigureBuilder(builder);
            ArchiveConfiguration.ConfigureBuilder(builder);
            StarterKitConfiguration.ConfigureBuilder(builder);
            BackgroundSoundConfiguration.ConfigureBuilder(builder);
            OnboardingTutorialConfiguration.ConfigureBuilder(builder);
            SlotoCardsV2ErrorHandlingConfiguration.ConfigureBuilder(builder);
            CardConfiguration.Configure(builder);
            
            // View registrations come after all service registrations, and only four of the
            // modules register views here.
            AlbumConfiguration.RegisterViews(builder);
            StarterKitConfiguration.RegisterViews(builder);
            BackgroundSoundConfiguration.RegisterViews(builder);
            OnboardingTutorialConfiguration.ConfigureViews(builder);
        }

        protected GalleryRootController BuildRootController(IControllerFactory controllerFactory, IViewContext viewContext)
        {
            // The controller is tied to the gallery's view context and started before it is
            // returned to the container; its lifecycle hooks are all empty.
            var controller = controllerFactory.CreateEx<GalleryRootController>().WithContext(viewContext).Build();
            controller.Start();
            return controller;
        }
    }
}
