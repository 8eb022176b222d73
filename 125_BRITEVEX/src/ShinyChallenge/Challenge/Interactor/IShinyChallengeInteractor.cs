/*
 * Exposes the album id, whether the regular album is archived, the cooldown expiration time,
 * whether the mini-game is available, and the hero game's id and type.
 */
using System;

namespace BRITEVEX.ShinyChallenge.Challenge.Interactor
{
    interface IShinyChallengeInteractor
    {
        int AlbumId { get; }

        bool IsRegularAlbumArchived { get; }

        DateTime GetCooldownExpiration();

        bool IsMiniGameAvailable();

        int GetHeroGameId();

        string GetHeroGameType();
    }
}
