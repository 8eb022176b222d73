/*
 * Holds the last opened recompletion presentation so the open command can dispose it while it is
 * still running.
 */
using BRITEVEX.Viper;

namespace BRITEVEX.AlbumRecompletion.Recompletion.Command.Storage
{
    internal class AlbumRecompletionInstanceStorage : IAlbumRecompletionInstanceStorage
    {
        public PresentationRoot RecompletionPresentation { get; set; }
    }
}
