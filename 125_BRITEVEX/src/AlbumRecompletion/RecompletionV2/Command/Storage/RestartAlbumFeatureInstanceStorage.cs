/*
 * Holds one settable PresentationRoot, shared through its single-instance registration.
 */
using BRITEVEX.Viper;

namespace BRITEVEX.AlbumRecompletion.RecompletionV2.Command.Storage
{
    internal class RestartAlbumFeatureInstanceStorage : IRestartAlbumFeatureInstanceStorage
    {
        public PresentationRoot Presentation { get; set; }
    }
}
