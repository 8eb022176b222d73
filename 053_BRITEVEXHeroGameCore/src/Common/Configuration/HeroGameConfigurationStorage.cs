/*
 * Keeps the registered hero game configs in an in-memory list. The registrator appends to it
 * through the mutable interface, and the verificator reads it through the read-only one.
 */
using System.Collections.Generic;
using BRITEVEX.HeroGameCore.Api.Config;

namespace BRITEVEX.HeroGameCore.Common.Configuration
{
    internal class HeroGameConfigurationStorage : IHeroGameConfigurationStorage, IHeroGameConfigurationStorageMutable
    {
        private List<HeroGameConfig> _heroGameConfigs;
        
        public HeroGameConfigurationStorage()
        {
            _heroGameConfigs = new List<HeroGameConfig>();
        }

        public IReadOnlyList<HeroGameConfig> HeroGameConfigs => _heroGameConfigs;

        public void RegisterHeroGame(HeroGameConfig config)
        {
            _heroGameConfigs.Add(config);
        }
    }
}
