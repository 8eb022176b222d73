/*
 * Registers the album background sound presenter and its view with Autofac. The view is built
 * through CreateView and exposed as IAlbumBackgroundSoundView, scoped to the presenter.
 */
namespace BRITEVEX.SlotoCardsV2.Album.BackgroundSound.Bootstrap
{
    using Autofac;
    using BRITEVEX.SlotoCardsV2.Album.BackgroundSound.Presenter;
    using BRITEVEX.SlotoCardsV2.Album.BackgroundSound.View;
    using BRITEVEX.Viper.Extensions;

    public static class BackgroundSoundConfiguration
    {
        public static void ConfigureBuilder(ContainerBuilder builder)
        {
            builder.RegisterType<AlbumBackgroundSoundPresenter>();

            builder.Register(c => c.CreateView<AlbumBackgroundSoundView>())
                .As<IAlbumBackgroundSoundView>()
                .InScopeOf(typeof(AlbumBackgroundSoundPresenter));
        }

        public static void RegisterViews(ContainerBuilder builder)
        {
            // The concrete view type gets its own registration here, separate from the factory
            // registration in ConfigureBuilder.
            builder.RegisterType<AlbumBackgroundSoundView>();
        }
    }
}
