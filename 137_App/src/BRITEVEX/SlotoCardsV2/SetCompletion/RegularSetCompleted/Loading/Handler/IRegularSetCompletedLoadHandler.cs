using BRITEVEX.SlotoCardsV2.SetCompletion.Common.Model;

namespace BRITEVEX.SlotoCardsV2.SetCompletion.RegularSetCompleted.Loading.Handler
{
    /// <summary>
    /// Takes a completed set it handles (true) for later showing; false leaves it to the next handler.
    /// </summary>
    internal interface IRegularSetCompletedLoadHandler
    {
        bool HandleCompletedSet(SetCompletionInfo completedSet);
    }
}
