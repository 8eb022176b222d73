/*
 * Display states for an archived album's completion progress.
 */
namespace BRITEVEX.SlotoCardsV2.Album.Archive.View
{
    public enum CompletionProgressState
    {
        Single,
        Plural,
        None,
        ChangeToComplete,
        Completed,
        Current,
        Disabled
    }
}
