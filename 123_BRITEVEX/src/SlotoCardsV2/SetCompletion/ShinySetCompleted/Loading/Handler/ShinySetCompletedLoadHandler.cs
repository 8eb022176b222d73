/*
 * Sorts completed sets during loading. A set whose IsShiny flag is set is added to the shiny
 * storage that the router interactor later reads. The return value tells the caller whether this
 * handler took the set, so false means the set was not stored here.
 */
using BRITEVEX.SlotoCardsV2.SetCompletion.Common.Handler;
using BRITEVEX.SlotoCardsV2.SetCompletion.Common.Model;
using BRITEVEX.SlotoCardsV2.SetCompletion.ShinySetCompleted.Common.Storage;

namespace BRITEVEX.SlotoCardsV2.SetCompletion.ShinySetCompleted.Loading.Handler
{
    internal class ShinySetCompletedLoadHandler : IShinySetCompletedLoadHandler
    {
        private readonly IShinySetCompletedStorage _setCompletedStorage;

        public ShinySetCompletedLoadHandler(IShinySetCompletedStorage setCompletedStorage)
        {
            _setCompletedStorage = setCompletedStorage;
        }

        public bool HandleCompletedSet(SetCompletionInfo completedSet)
        {
            var isShinySet = completedSet.IsShiny;
            if (isShinySet)
            {
                _setCompletedStorage.AddCompletedSet(completedSet);
            }
            return isShinySet;
        }
    }
}
