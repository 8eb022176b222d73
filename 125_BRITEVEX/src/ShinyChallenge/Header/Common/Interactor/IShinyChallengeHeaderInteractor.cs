/*
 * Header logic contract exposing only whether the regular album is archived.
 */
using JetBrains.Annotations;

namespace BRITEVEX.ShinyChallenge.Header.Common.Interactor
{
    [UsedImplicitly]
    internal interface IShinyChallengeHeaderInteractor
    {
        bool IsRegularAlbumArchived { get; }
    }
}
