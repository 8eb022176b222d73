/*
 * Takes the array of completed sets produced by loading and handles them.
 */
using BRITEVEX.SlotoCardsV2.SetCompletion.Common.Model;

namespace BRITEVEX.SlotoCardsV2.SetCompletion.Loading.Common
{
    internal interface ISetCompletionLoadHandler
    {
        void HandleCompletedSets(SetCompletionInfo[] completedSets);
    }
}
