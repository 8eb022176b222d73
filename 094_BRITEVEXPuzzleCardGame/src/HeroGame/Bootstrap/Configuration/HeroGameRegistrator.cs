/*
 * Registers this app's hero mini games with the hero game core through a remote command.
 * RegisterHeroGames returns early when no hero game feature is enabled or when the feature map
 * lists none. Otherwise it builds one config per feature from the feature map and type map and
 * sends them all in a single HeroGameRegister command. Failures of that command are logged and not
 * rethrown, so the method always completes with Unit.Nothing.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using BRITEVEX.EventBusExtensions.Commands;
using XLog;
using Monosyne;
using BRITEVEX.PuzzleCardGame.HeroGame.Bootstrap.Verification;
using BRITEVEX.HeroGameCore.Api.Config;
using BRITEVEX.HeroGameCore.Api.Parameters;
using BRITEVEX.PuzzleCardGame.HeroGame.Common.Interactor;
using BRITEVEX.Segmentation.API;
using EventBus.Extensions.RemoteApi;

namespace BRITEVEX.PuzzleCardGame.HeroGame.Bootstrap.Configuration
{
    internal class HeroGameRegistrator : IHeroGameRegistrator
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("HeroGameRegistrator");

        private readonly IHeroGameFeatureVerificator _verificator;
        private readonly IHeroGameFeatureMap _heroGameFeatureMap;
        private readonly IHeroGameTypeMap _heroGameTypeMap;
        private readonly GenericCommandProxy _commandProxy;

        public HeroGameRegistrator(IHeroGameFeatureVerificator verificator,
                                   IHeroGameFeatureMap heroGameFeatureMap,
                                   IHeroGameTypeMap heroGameTypeMap,
                                   GenericCommandProxy commandProxy)
        {
            _verificator = verificator;
            _heroGameFeatureMap = heroGameFeatureMap;
            _heroGameTypeMap = heroGameTypeMap;
            _commandProxy = commandProxy;
        }

        public async Task<Unit> RegisterHeroGames()
        {
            if (!_verificator.VerifyAnyHeroGameEnabled())
                return Unit.Nothing;

            // Configs are built for every feature in the map, not only the enabled ones; the check
            // above only requires at least one to be enabled.
            var supportedHeroMiniGames = GetSupportedHeroMiniGames();
            if (!supportedHeroMiniGames.Any())
                return Unit.Nothing;

            try
            {
                var registerHeroesParameters = new RegisterHeroGameParameters(supportedHeroMiniGames);

                // The cast sits inside the try, so an InvalidCastException from a proxy of another
                // type is logged the same way as a failed command.
                await ((EventBusCommandsProxy<object, object>)_commandProxy).Execute("BRITEVEX.HeroGameCore", "HeroGameRegister", registerHeroesParameters);
            }
            catch (Exception ex)
            {
                Log.Error("supportedHeroMiniGames didn't registerd", ex);
            }

            return Unit.Nothing;
        }

        private HeroGameConfig[] GetSupportedHeroMiniGames()
        {
            return _heroGameFeatureMap.Features
                                      .Select(CreateHeroGameConfig)
                                      .ToArray();
        }

        private HeroGameConfig CreateHeroGameConfig(GameFeatureString featureString)
        {
            // The game type comes from the type map and is null for a hero that map does not list.
            int heroId = _heroGameFeatureMap.GetHeroForFeature(featureString);
            string gameType = _heroGameTypeMap.GetGameTypeByHero(heroId);

            return new HeroGameConfig(heroId, featureString, gameType);
        }
    }
}
