/*
 * Takes one loaded completed set and returns a bool about handling it.
 */
using BRITEVEX.SlotoCardsV2.SetCompletion.Common.Model;

namespace BRITEVEX.SlotoCardsV2.SetCompletion.Common.Handler
{
    internal interface ISetCompletedLoadHandler
    {
        bool HandleCompletedSet(SetCompletionInfo completedSet);
    }
}
