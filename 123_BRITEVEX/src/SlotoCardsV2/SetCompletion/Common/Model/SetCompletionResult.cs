/*
 * Six possible outcomes that a set completion flow can report.
 */
namespace BRITEVEX.SlotoCardsV2.SetCompletion.Common.Model
{
    public enum SetCompletionResult
    {
        Close,
        CloseAndShare,
        Error,
        PostFacebookShare,
        Presented,
        Success
    }
}
