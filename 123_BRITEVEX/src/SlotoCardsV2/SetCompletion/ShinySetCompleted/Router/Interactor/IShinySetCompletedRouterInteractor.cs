/*
 * Returns the array of shiny completed sets for routing.
 */
using BRITEVEX.SlotoCardsV2.SetCompletion.Common.Model;

namespace BRITEVEX.SlotoCardsV2.SetCompletion.ShinySetCompleted.Router.Interactor
{
    internal interface IShinySetCompletedRouterInteractor
    {
        SetCompletionInfo[] GetShinyCompletedSets();
    }
}
