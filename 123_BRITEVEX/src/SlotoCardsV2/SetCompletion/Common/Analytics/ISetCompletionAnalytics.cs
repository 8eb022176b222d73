/*
 * Reports how many set completions were restored, as an int count.
 */
namespace BRITEVEX.SlotoCardsV2.SetCompletion.Common.Analytics
{
    public interface ISetCompletionAnalytics
    {
        void SetCompletionRestored(int count);
    }
}
