/*
 * Registers the album archive types with Autofac. ConfigureGlobalBuilder adds the archive service
 * and the archived albums provider. ConfigureBuilder adds the selection interactor, the binding
 * factory, both selection presenters, their views and the slider item views. RegisterViews adds
 * the two selection views again as concrete types.
 */
using Autofac;
using BRITEVEX.SlotoCardsV2.Album.Archive.Interactor;
using BRITEVEX.SlotoCardsV2.Album.Archive.Presenter;
using BRITEVEX.SlotoCardsV2.Album.Archive.Provider;
using BRITEVEX.SlotoCardsV2.Album.Archive.Service;
using BRITEVEX.SlotoCardsV2.Album.Archive.View;
using BRITEVEX.Viper.Extensions;

namespace BRITEVEX.SlotoCardsV2.Album.Archive.Bootstrap
{
    public static class ArchiveConfiguration
    {
        public static void ConfigureGlobalBuilder(ContainerBuilder builder)
        {
            // No lifetime is set, so Autofac's default applies and each resolve creates a new
            // instance.
            builder.RegisterType<ArchiveService>().As<IArchiveService>();
            builder.RegisterType<ArchivedAlbumsProvider>().As<IArchivedAlbumsProvider>();
        }

        public static void ConfigureBuilder(ContainerBuilder builder)
        {
            builder.RegisterType<ArchivedAlbumSelectionInteractor>().As<IArchivedAlbumSelectionInteractor>();
            builder.RegisterType<ArchivedAlbumsBindingFactory>().As<IArchivedAlbumsBindingFactory>();

            builder.RegisterType<ArchivedAlbumSelectionPresenter>();
            builder.RegisterType<ArchivedAlbumIterationSelectionPresenter>();

            // Views are built through CreateView instead of by type and exposed only by their
            // interfaces, each tied with InScopeOf to its own presenter type.
            builder.Register((c) => c.CreateView<ArchivedAlbumSelectionView>()).As<IArchivedAlbumSelectionView>().InScopeOf<ArchivedAlbumSelectionPresenter>();
            builder.Register((c) => c.CreateView<ArchivedAlbumIterationSelectionView>()).As<IArchivedAlbumIterationSelectionView>().InScopeOf<ArchivedAlbumIterationSelectionPresenter>();

            // ExternallyOwned means the container never disposes these instances; whoever resolves
            // them must dispose them.
            builder.RegisterType<ArchivedAlbumItemContainerView>().ExternallyOwned();
            builder.RegisterType<ArchivedAlbumItemView>().ExternallyOwned();
            builder.RegisterType<ArchivedAlbumsSlider>().ExternallyOwned();
            builder.RegisterType<ArchivedAlbumsSliderBg>().ExternallyOwned();
        }

        public static void RegisterViews(ContainerBuilder builder)
        {
            builder.RegisterType<ArchivedAlbumIterationSelectionView>().ExternallyOwned();
            builder.RegisterType<ArchivedAlbumSelectionView>().ExternallyOwned();
        }
    }
}
