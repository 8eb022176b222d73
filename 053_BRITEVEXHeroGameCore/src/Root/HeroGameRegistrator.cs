/*
 * Accepts the hero game configs supplied by the host and stores them in the configuration storage,
 * which the verificator later searches. Registration is skipped with a warning when nothing is
 * passed or when the verificator reports every config's feature as disabled.
 */
using System.Linq;
using BRITEVEX.HeroGameCore.Api.Config;
using BRITEVEX.HeroGameCore.Common.Configuration;
using XLog;

namespace BRITEVEX.HeroGameCore.Root
{
    internal class HeroGameRegistrator : IHeroGameRegistrator
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("HeroGameVerificator");
        private readonly IHeroGameConfigurationStorageMutable _configurationStorage;
        private readonly IHeroGameVerificator _verificator;

        public HeroGameRegistrator(IHeroGameConfigurationStorageMutable configurationStorage, IHeroGameVerificator verificator)
        {
            _configurationStorage = configurationStorage;
            _verificator = verificator;
        }

        public void RegisterHeroGames(HeroGameConfig[] heroGameConfigs)
        {

            if (heroGameConfigs == null || !heroGameConfigs.Any())
            {
                Log.Warn("Missing heroGameConfigs");
                return;
            }

            // Verification here consults only the feature provider, not the storage, so it works
            // before anything is registered.
            var enabledHeroGamesConfigs = FilterEnabledHeroGames(heroGameConfigs);
            if (!enabledHeroGamesConfigs.Any())
            {
                Log.Warn("Missing enabled heroes. Please check segments.");
                return;
            }

            foreach (var heroGameConfig in heroGameConfigs)
            {
                // The storage appends without deduplication, so calling RegisterHeroGames twice
                // with the same configs stores them twice.
                _configurationStorage.RegisterHeroGame(heroGameConfig);
            }
        }

        private HeroGameConfig[] FilterEnabledHeroGames(HeroGameConfig[] heroGameConfigs)
        {
            return heroGameConfigs.Where(_verificator.VerifyHeroConfig).ToArray();
        }
    }
}
