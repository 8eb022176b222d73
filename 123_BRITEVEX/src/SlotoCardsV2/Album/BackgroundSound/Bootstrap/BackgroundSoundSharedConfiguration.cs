/*
 * Registers the background sound event aggregator as a single shared instance. Every resolve of
 * the interface returns the same object, so all subscribers share one channel.
 */
namespace BRITEVEX.SlotoCardsV2.Album.BackgroundSound.Bootstrap
{
    using Autofac;
    using BRITEVEX.SlotoCardsV2.Album.BackgroundSound.Interactor;

    public static class BackgroundSoundSharedConfiguration
    {
        public static void ConfigureBuilder(ContainerBuilder builder)
        {
            builder.RegisterType<AlbumBackgroundSoundEventAggregator>()
                .As<IAlbumBackgroundSoundEventAggregator>()
                .SingleInstance();
        }
    }
}
