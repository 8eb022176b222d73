/*
 * Resolves the shiny challenge indication view through the base ViewProvider, built with the
 * Autofac component context and typed to the concrete AlbumShinyShowIndicationView.
 */
namespace BRITEVEX.SlotoCardsV2.Album.Album.Indications.ShinyChallenge.Presenter
{
    using Autofac;
    using View;
    using Viper.Extensions;

    public class AlbumShinyIndicationViewProvider : ViewProvider<IAlbumShinyChallengeIndicationView, AlbumShinyShowIndicationView>, IAlbumShinyIndicationViewProvider
    {
        public IAlbumShinyChallengeIndicationView ResolveView()
        {
            return GetView();
        }

        public AlbumShinyIndicationViewProvider(IComponentContext context)
            : base(context)
        {
        }
    }
}
