/*
 * Builds the restart-album presentation from an IRestartAlbumContext and returns its root.
 */
using BRITEVEX.AlbumRecompletion.API.Restart;
using BRITEVEX.Viper;

namespace BRITEVEX.AlbumRecompletion.RecompletionV2.Bootstrap
{
    internal interface IRestartAlbumBuilder
    {
        PresentationRoot Build(
            IRestartAlbumContext context);
    }
}
