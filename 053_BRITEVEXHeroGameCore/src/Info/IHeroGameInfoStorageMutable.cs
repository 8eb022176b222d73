/*
 * Read-write access to the same hero game info array.
 */
using BRITEVEX.HeroGameCore.Api.Model;

namespace BRITEVEX.HeroGameCore.Info
{
	internal interface IHeroGameInfoStorageMutable
	{
		HeroGameInfo[] HeroGamesInfo { get; set; }
	}
}
