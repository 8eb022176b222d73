/*
 * Holds hero game info; the storage mutator writes it, and other code reads it through the
 * read-only interface.
 */
using BRITEVEX.HeroGameCore.Api.Model;

namespace BRITEVEX.ShinyChallenge.Common.Storage
{
    internal class ShinyChallengeHeroGameInfoStorage : IShinyChallengeHeroGameInfoStorage, IShinyChallengeHeroGameInfoStorageMutable
    {
        public HeroGameInfo HeroGameInfoModel { get; set; }
    }
}
