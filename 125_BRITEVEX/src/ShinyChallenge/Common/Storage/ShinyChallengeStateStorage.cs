/*
 * Shared holder for album ids, the archive flag, challenge state, new card count and navigation
 * state. The storage mutator writes these values, and the error popup check reads NavigationState.
 */
using BRITEVEX.ShinyChallenge.Api.Context;
using BRITEVEX.ShinyChallenge.Common.Model;

namespace BRITEVEX.ShinyChallenge.Common.Storage
{
    internal class ShinyChallengeStateStorage : IShinyChallengeStateStorage, IShinyChallengeStateStorageMutable
    {
        public int RegularAlbumId { get; set; }
        public int ShinyAlbumId { get; set; }
        public ShinyChallengeStateModel ShinyChallengeState { get; set; }
        public int NewCardsAmount { get; set; }
        public ShinyChallengeNavigationState NavigationState { get; set; }
        public bool IsRegularAlbumArchived { get; set; }
    }
}
