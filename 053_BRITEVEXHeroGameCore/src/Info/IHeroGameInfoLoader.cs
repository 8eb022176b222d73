/*
 * Loads hero game info for one hero, for one album, or for all heroes. Each call takes a flag that
 * allows cached results.
 */
using System.Threading.Tasks;
using BRITEVEX.HeroGameCore.Api.Model;

namespace BRITEVEX.HeroGameCore.Info
{
	internal interface IHeroGameInfoLoader
	{
		Task<HeroGameInfo> LoadHeroGameInfo(int heroId, bool useCache);
		Task<HeroGameInfo> LoadHeroGameInfoForAlbum(int albumId, bool useCache);
		Task<HeroGameInfo[]> LoadHeroGamesInfo(bool useCache);
	}
}
