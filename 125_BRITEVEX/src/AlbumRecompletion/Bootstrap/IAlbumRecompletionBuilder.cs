/*
 * Builds the album recompletion presentation from its context and returns the PresentationRoot.
 */
using BRITEVEX.AlbumRecompletion.API;
using BRITEVEX.Viper;

namespace BRITEVEX.AlbumRecompletion.Bootstrap
{
    internal interface IAlbumRecompletionBuilder
    {
        PresentationRoot Build(
            IAlbumRecompletionContext context);
    }
}
