/*
 * Registers the supported hero mini-games with the hero game core by sending a "HeroGameRegister"
 * command through the generic command proxy. It sends the whole SupportedHeroMiniGames list from
 * settings. Any failure is logged and swallowed, so the returned task completes with Unit.Nothing
 * either way.
 */
using System.Threading.Tasks;
using EventBus.Extensions.RemoteApi;
using Monosyne;
using XLog;
using BRITEVEX.ElevatorMiniGame.Common.Settings;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.HeroGameCore.Api.Parameters;

namespace BRITEVEX.ElevatorMiniGame.Common.Configuration
{
    internal class ElevatorMiniGameHeroRegistrator : IElevatorMiniGameHeroRegistrator
    {
        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger("ElevatorMiniGameHeroRegistrator");
        
        private readonly IElevatorMiniGameSettings _settings;
        private readonly IElevatorMiniGameVerificator _verificator;
        private readonly GenericCommandProxy _commandProxy;
        
        public ElevatorMiniGameHeroRegistrator(IElevatorMiniGameSettings settings, IElevatorMiniGameVerificator verificator, GenericCommandProxy commandProxy)
        {
            _settings = settings;
            _verificator = verificator;
            _commandProxy = commandProxy;
        }

        public async Task<Unit> RegisterHeroGames()
        {
            try
            {
                // The list goes out unfiltered; no feature checks are applied before sending.
                var parameters = new RegisterHeroGameParameters(_settings.SupportedHeroMiniGames);
                await _commandProxy.Execute(
                    "BRITEVEX.HeroGameCore",
                    "HeroGameRegister",
                    parameters);
            }
            catch (System.Exception e)
            {
                // Catching every exception keeps a failed registration from faulting the caller's
                // await.
                Log.Error($"SupportedHeroMiniGames didn't registerd", e);
            }

            return Unit.Nothing;
        }
    }
}
