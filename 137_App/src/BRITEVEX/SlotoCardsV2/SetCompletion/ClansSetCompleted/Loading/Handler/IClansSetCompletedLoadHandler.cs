// Stand-in written from the program's callers: BRITEVEX.SlotoCardsV2.SetCompletion.ClansSetCompleted.Loading.Handler.IClansSetCompletedLoadHandler is used here but not held by this program.

namespace BRITEVEX.SlotoCardsV2.SetCompletion.ClansSetCompleted.Loading.Handler
{
    public partial interface IClansSetCompletedLoadHandler
    {
        bool HandleCompletedSet(global::BRITEVEX.SlotoCardsV2.SetCompletion.Common.Model.SetCompletionInfo completedSet);
    }
}
