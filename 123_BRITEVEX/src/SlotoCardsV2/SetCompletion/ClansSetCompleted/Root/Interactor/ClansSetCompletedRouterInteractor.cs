/*
 * Returns the clan sets that the injected storage records as completed. Each call copies them into
 * a new array, so callers get a snapshot rather than the storage's own collection.
 */
namespace BRITEVEX.SlotoCardsV2.SetCompletion.ClansSetCompleted.Root.Interactor
{
    using System.Linq;
    using BRITEVEX.SlotoCardsV2.SetCompletion.ClansSetCompleted.Common.Storage;
    using BRITEVEX.SlotoCardsV2.SetCompletion.Common.Model;

    internal class ClansSetCompletedRouterInteractor : IClansSetCompletedRouterInteractor
    {
        private readonly IClansSetCompletedStorage _setCompletionStorage;

        public ClansSetCompletedRouterInteractor(IClansSetCompletedStorage setCompletionStorage)
        {
            _setCompletionStorage = setCompletionStorage;
        }

        public SetCompletionInfo[] GetClansCompletedSets()
        {
            // ToArray runs over the storage collection at call time, so an empty storage yields an
            // empty array rather than null.
            return _setCompletionStorage.CompletedSetsInfo.ToArray();
        }
    }
}
