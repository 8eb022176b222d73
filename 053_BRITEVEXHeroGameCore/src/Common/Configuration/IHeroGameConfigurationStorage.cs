/*
 * Read-only view of the hero game configurations registered so far.
 */
using System.Collections.Generic;
using BRITEVEX.HeroGameCore.Api.Config;

namespace BRITEVEX.HeroGameCore.Common.Configuration
{
	internal interface IHeroGameConfigurationStorage
	{
		IReadOnlyList<HeroGameConfig> HeroGameConfigs { get; }
	}
}
