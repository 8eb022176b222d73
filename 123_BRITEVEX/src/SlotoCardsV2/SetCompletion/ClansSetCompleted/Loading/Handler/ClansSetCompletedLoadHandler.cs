/*
 * Decides whether a completed set counts as a clans set. A set counts only when one of its extra
 * rewards has SkuId "101". Each such set is added to the clans storage, and the returned flag
 * tells the caller whether it was taken.
 */
using System.Linq;
using BRITEVEX.SlotoCardsV2.SetCompletion.ClansSetCompleted.Common.Storage;
using BRITEVEX.SlotoCardsV2.SetCompletion.Common.Model;

namespace BRITEVEX.SlotoCardsV2.SetCompletion.ClansSetCompleted.Loading.Handler
{
    internal class ClansSetCompletedLoadHandler : IClansSetCompletedLoadHandler
    {
        private const string SkuIdForClansSet = "101";

        private readonly IClansSetCompletedStorage _setCompletedStorage;

        public ClansSetCompletedLoadHandler( IClansSetCompletedStorage setCompletedStorage )
        {
            _setCompletedStorage = setCompletedStorage;
        }

        public bool HandleCompletedSet( SetCompletionInfo completedSet )
        {
            // A set without extra rewards is not a clans set and is not stored.
            if ( completedSet.ExtraRewards == null )
            {
                return false;
            }

            // An empty reward list also gives false.
            var result = completedSet.ExtraRewards.Any( x => x.SkuId == SkuIdForClansSet );

            if ( result )
            {
                _setCompletedStorage.AddCompletedSet( completedSet );
            }

            return result;
        }
    }
}
