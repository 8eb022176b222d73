/*
 * Holds the recompletion PresentationRoot; both accessors are CanBeNull, so null stands for
 * nothing held.
 */
using JetBrains.Annotations;
using BRITEVEX.Viper;

namespace BRITEVEX.AlbumRecompletion.Recompletion.Command.Storage
{
    internal interface IAlbumRecompletionInstanceStorage
    {
        PresentationRoot RecompletionPresentation { [CanBeNull] get; [CanBeNull] set; }
    }
}
