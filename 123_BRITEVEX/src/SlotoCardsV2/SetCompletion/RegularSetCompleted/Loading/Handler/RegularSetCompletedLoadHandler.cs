/*
 * Records each completed set passed in by adding it to the regular completed-set storage, which
 * the regular router's interactor later reads.
 */
using JetBrains.Annotations;
using BRITEVEX.SlotoCardsV2.SetCompletion.Common.Handler;
using BRITEVEX.SlotoCardsV2.SetCompletion.Common.Model;
using BRITEVEX.SlotoCardsV2.SetCompletion.RegularSetCompleted.Common.Storage;

namespace BRITEVEX.SlotoCardsV2.SetCompletion.RegularSetCompleted.Loading.Handler
{
    [UsedImplicitly]
    internal class RegularSetCompletedLoadHandler : IRegularSetCompletedLoadHandler
    {
        private readonly IRegularSetCompletedStorage _setCompletedStorage;

        public RegularSetCompletedLoadHandler(IRegularSetCompletedStorage setCompletedStorage)
        {
            _setCompletedStorage = setCompletedStorage;
        }

        public bool HandleCompletedSet(SetCompletionInfo completedSet)
        {
            _setCompletedStorage.AddCompletedSet(completedSet);
            // Always reports the set as handled, whatever set was passed.
            return true;
        }
    }
}
