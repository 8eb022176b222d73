/*
 * Holds the dependency wiring for the gallery tutorial at three levels. ConfigureModule registers
 * the long-lived entry points: the command, the instance storage, the stats and the builder.
 * ConfigureViews registers the view type. ConfigureBuilder fills the per-run container that
 * GalleryTutorialBuilder creates for each tutorial. That container receives the caller's context
 * and view context as instances, so every presenter and interactor resolved in one run shares
 * them.
 */
using Autofac;
using SF.Common;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.SlotoCardsV2.Tutorial.Intro.API;
using BRITEVEX.SlotoCardsV2.Tutorial.Intro.Command;
using BRITEVEX.SlotoCardsV2.Tutorial.Intro.Content.Interactor;
using BRITEVEX.SlotoCardsV2.Tutorial.Intro.Content.Presenter;
using BRITEVEX.SlotoCardsV2.Tutorial.Intro.Content.Service;
using BRITEVEX.SlotoCardsV2.Tutorial.Intro.Content.Storage;
using BRITEVEX.SlotoCardsV2.Tutorial.Intro.Content.View;
using BRITEVEX.SlotoCardsV2.Tutorial.Intro.Loading.Interactor;
using BRITEVEX.SlotoCardsV2.Tutorial.Intro.Loading.Presenter;
using BRITEVEX.SlotoCardsV2.Tutorial.Intro.Root.Interactor;
using BRITEVEX.SlotoCardsV2.Tutorial.Intro.Root.Presenter;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions;
using BRITEVEX.SlotoCardsV2.ErrorHandling.Bootstrap;

namespace BRITEVEX.SlotoCardsV2.Tutorial.Intro.Bootstrap
{
    public static class TutorialConfiguration
    {
        public static void ConfigureBuilder(ContainerBuilder builder, IGalleryTutorialContext context)
        {
            builder.RegisterInstance(context).As<IGalleryTutorialContext>();
            // ExternallyOwned keeps the container from disposing the caller's view context when
            // the tutorial scope ends, so its lifetime stays with whoever created it.
            builder.RegisterInstance(context.ViewContext)
                .As<IViewContext>()
                .ExternallyOwned();

            builder.RegisterType<Overlay>().As<IOverlay>();

            builder.RegisterType<TutorialRootPresenter>();

            builder.RegisterType<TutorialContentInteractor>().As<ITutorialContentInteractor>();
            builder.RegisterType<TutorialContentPresenter>();
            builder.RegisterType<AlbumTutorialDynamicAssetsProvider>().As<IAlbumTutorialDynamicAssetsProvider>();
            builder.RegisterType<IntroTutorialInteractor>().As<IIntroTutorialInteractor>();
            builder.RegisterType<GalleryTutorialService>().As<IGalleryTutorialService>();
            builder.RegisterType<TutorialTypeResolver>().As<ITutorialTypeResolver>();

            builder.RegisterType<TutorialAssetsLoadingInteractor>().As<ITutorialAssetsLoadingInteractor>();
            builder.RegisterType<TutorialLoadingPresenter>();

            builder.RegisterType<TutorialSettings>().As<ITutorialSettings>();
            builder.RegisterType<TutorialUrlResolver>().As<ITutorialUrlResolver>();

            builder.RegisterType<TutorialVideoInteractor>().As<ITutorialVideoInteractor>();
            builder.RegisterType<TutorialVideoPresenter>();

            // There is one shared instance per container, so data written through the mutable
            // interface lands in the same object TutorialScreensInteractor reads through the
            // read-only one. Without SingleInstance, each resolve would get a separate storage.
            builder.RegisterType<TutorialScreenStreamStorage>()
                .As<ITutorialScreenStreamStorage>()
                .As<ITutorialScreenStreamStorageMutable>()
                .SingleInstance();
            builder.RegisterType<TutorialScreensInteractor>().As<ITutorialScreensInteractor>();
            builder.RegisterType<TutorialScreensPresenter>();

            // The view is created through the container's view factory rather than with new, and
            // is bound to the scope of TutorialScreensPresenter, the presenter that shows it.
            builder.Register(c =>
                {
                    return c.CreateView<GalleryTutorialView>();
                })
                .As<IGalleryTutorialView>()
                .InScopeOf(typeof(TutorialScreensPresenter));

            SlotoCardsV2ErrorHandlingConfiguration.ConfigureBuilder(builder);
        }

        public static void ConfigureModule(ContainerBuilder builder)
        {
            builder.RegisterType<ShowTutorialCommand>().As<IShowTutorialCommand>();
            // SingleInstance lets ShowTutorialCommand see the root from its previous call and
            // dispose it before starting another run.
            builder.RegisterType<TutorialInstanceStorage>().As<ITutorialInstanceStorage>().SingleInstance();
            // There is one stats object per Autofac lifetime scope tagged "Authenticated".
            // Resolving it from a scope with no such tagged ancestor fails.
            builder.RegisterType<GalleryIntroTutorialStats>()
                .As<IGalleryIntroTutorialStats>()
                .InstancePerMatchingLifetimeScope("Authenticated");
            builder.RegisterType<GalleryTutorialBuilder>().As<IGalleryTutorialBuilder>();
        }

        public static void ConfigureViews(ContainerBuilder builder)
        {
            builder.RegisterType<GalleryTutorialView>().ExternallyOwned();
        }
    }
}
