/*
 * Writable form of the hero game info storage, adding a setter to the model property.
 */
using JetBrains.Annotations;
using BRITEVEX.HeroGameCore.Api.Model;

namespace BRITEVEX.ShinyChallenge.Common.Storage
{
    [UsedImplicitly]
    internal interface IShinyChallengeHeroGameInfoStorageMutable
    {
        HeroGameInfo HeroGameInfoModel { get; set; }
    }
}
