/*
 * Read-only challenge state: the regular and shiny album ids, the challenge state model, a
 * new-cards count, the current navigation state, and whether the regular album is archived.
 */
using JetBrains.Annotations;
using BRITEVEX.ShinyChallenge.Api.Context;
using BRITEVEX.ShinyChallenge.Common.Model;

namespace BRITEVEX.ShinyChallenge.Common.Storage
{
    [UsedImplicitly]
    internal interface IShinyChallengeStateStorage
    {
        int RegularAlbumId { get; }
        int ShinyAlbumId { get; }

        ShinyChallengeStateModel ShinyChallengeState { get; }
        int NewCardsAmount { get; }

        ShinyChallengeNavigationState NavigationState { get; }

        bool IsRegularAlbumArchived { get; }
    }
}
