/*
 * Read-only access to the stored array of hero game infos.
 */
using BRITEVEX.HeroGameCore.Api.Model;

namespace BRITEVEX.HeroGameCore.Info
{
	internal interface IHeroGameInfoStorage
	{
		HeroGameInfo[] HeroGamesInfo { get; }
	}
}
