/*
 * Writable form of the challenge state storage, with a setter on each of the six members that the
 * read-only interface exposes under the same names and types.
 */
using JetBrains.Annotations;
using BRITEVEX.ShinyChallenge.Api.Context;
using BRITEVEX.ShinyChallenge.Common.Model;

namespace BRITEVEX.ShinyChallenge.Common.Storage
{
    [UsedImplicitly]
    internal interface IShinyChallengeStateStorageMutable
    {
        int RegularAlbumId { get; set; }
        int ShinyAlbumId { get; set; }

        ShinyChallengeStateModel ShinyChallengeState { get; set; }
        int NewCardsAmount { get; set; }

        ShinyChallengeNavigationState NavigationState { get; set; }

        bool IsRegularAlbumArchived { get; set; }
    }
}
