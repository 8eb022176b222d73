/*
 * The operations the activate, get-info and get-available bus commands delegate to. Each command
 * takes it from the feature builder after BuildFeature.
 */
using System.Threading.Tasks;
using BRITEVEX.HeroGameCore.Api.Model;
using BRITEVEX.HeroGameCore.Api.Parameters;

namespace BRITEVEX.HeroGameCore.Root
{
	public interface IHeroGameInteractor
	{
		Task<ExternalGameInfo> Activate(ActivateHeroParameters parameters);
		Task<HeroGameInfo> GetHeroGameInfo(GetHeroGameInfoParameters parameters);
		Task<HeroGameInfo[]> GetAvailableHeroGames(bool useCache);
	}
}
