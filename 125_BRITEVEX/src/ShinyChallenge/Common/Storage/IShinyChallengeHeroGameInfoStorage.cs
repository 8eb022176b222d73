/*
 * Exposes read-only access to a stored hero game info model.
 */
using JetBrains.Annotations;
using BRITEVEX.HeroGameCore.Api.Model;

namespace BRITEVEX.ShinyChallenge.Common.Storage
{
    [UsedImplicitly]
    internal interface IShinyChallengeHeroGameInfoStorage
    {
        HeroGameInfo HeroGameInfoModel { get; }
    }
}
