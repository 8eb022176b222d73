/*
 * Takes the config array passed in by the register bus command.
 */
using BRITEVEX.HeroGameCore.Api.Config;

namespace BRITEVEX.HeroGameCore.Root
{
	public interface IHeroGameRegistrator
	{
		void RegisterHeroGames(HeroGameConfig[] configs);
	}
}
