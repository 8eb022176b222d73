using BRITEVEX.SlotoCardsV2.SetCompletion.Common.Model;

namespace BRITEVEX.SlotoCardsV2.SetCompletion.ShinySetCompleted.Loading.Handler
{
    /// <summary>
    /// Takes a completed set it handles (true) for later showing; false leaves it to the next handler.
    /// </summary>
    internal interface IShinySetCompletedLoadHandler
    {
        bool HandleCompletedSet(SetCompletionInfo completedSet);
    }
}
