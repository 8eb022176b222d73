/*
 * Checks for whether any hero game is enabled and whether a config, id or type is valid.
 */
using BRITEVEX.HeroGameCore.Api.Config;

namespace BRITEVEX.HeroGameCore.Common.Configuration
{
	internal interface IHeroGameVerificator
	{
		bool VerifyAnyHeroGameEnabled();
		bool VerifyHeroConfig(HeroGameConfig heroGameConfig);
		bool VerifyHeroGame(int heroGameId);
		bool VerifyHeroGame(string heroGameType);
	}
}
