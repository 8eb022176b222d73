/*
 * Returns the array of set completions that belong to the clan flow.
 */
using BRITEVEX.SlotoCardsV2.SetCompletion.Common.Model;

namespace BRITEVEX.SlotoCardsV2.SetCompletion.ClansSetCompleted.Root.Interactor
{
    internal interface IClansSetCompletedRouterInteractor
    {
        SetCompletionInfo[] GetClansCompletedSets();
    }
}
