/*
 * Reads the shiny completed sets from the shared storage for the router; ToArray returns a new
 * array, so sets added to storage later do not appear in an array already handed out.
 */
using BRITEVEX.SlotoCardsV2.SetCompletion.Common.Model;
using BRITEVEX.SlotoCardsV2.SetCompletion.ShinySetCompleted.Common.Storage;
using System.Linq;

namespace BRITEVEX.SlotoCardsV2.SetCompletion.ShinySetCompleted.Router.Interactor
{
    internal class ShinySetCompletedRouterInteractor : IShinySetCompletedRouterInteractor
    {
        private readonly IShinySetCompletedStorage _setCompletionStorage;

        public ShinySetCompletedRouterInteractor(IShinySetCompletedStorage setCompletionStorage)
        {
            _setCompletionStorage = setCompletionStorage;
        }

        public SetCompletionInfo[] GetShinyCompletedSets()
        {
            return _setCompletionStorage.CompletedSetsInfo.ToArray();
        }
    }
}
