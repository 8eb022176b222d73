/*
 * The same config list plus RegisterHeroGame for adding entries. It is bound to the same storage
 * instance as the read-only view.
 */
using System.Collections.Generic;
using BRITEVEX.HeroGameCore.Api.Config;

namespace BRITEVEX.HeroGameCore.Common.Configuration
{
	internal interface IHeroGameConfigurationStorageMutable
	{
		IReadOnlyList<HeroGameConfig> HeroGameConfigs { get; }
		void RegisterHeroGame(HeroGameConfig config);
	}
}
