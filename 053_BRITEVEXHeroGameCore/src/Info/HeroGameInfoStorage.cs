/*
 * Holds the loader's last built hero list; null means not yet loaded.
 */
using BRITEVEX.HeroGameCore.Api.Model;

namespace BRITEVEX.HeroGameCore.Info
{
    internal class HeroGameInfoStorage : IHeroGameInfoStorage, IHeroGameInfoStorageMutable
    {
        public HeroGameInfo[] HeroGamesInfo { get; set; }
    }
}
