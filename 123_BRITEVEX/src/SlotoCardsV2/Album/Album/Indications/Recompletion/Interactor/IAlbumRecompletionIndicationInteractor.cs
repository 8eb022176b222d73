/*
 * Reports the feature and recompletion flags, whether completions exist, and the completion count.
 */
namespace BRITEVEX.SlotoCardsV2.Album.Album.Indications.Recompletion.Interactor
{
	public interface IAlbumRecompletionIndicationInteractor
    {
        bool IsFeatureEnabled { get; }
        bool IsRecompletionEnabled { get; }
        bool HasCompletions { get; }
        int CompletionCount { get; }
	}
}
