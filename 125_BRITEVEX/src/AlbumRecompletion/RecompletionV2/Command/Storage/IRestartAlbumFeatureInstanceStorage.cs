/*
 * Holds the restart presentation root; CanBeNull on both accessors means null when nothing is
 * held.
 */
using JetBrains.Annotations;
using BRITEVEX.Viper;

namespace BRITEVEX.AlbumRecompletion.RecompletionV2.Command.Storage
{
    internal interface IRestartAlbumFeatureInstanceStorage
    {
        PresentationRoot Presentation { [CanBeNull] get; [CanBeNull] set; }
    }
}
