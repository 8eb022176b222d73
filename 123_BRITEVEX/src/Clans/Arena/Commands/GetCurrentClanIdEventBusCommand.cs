/*
 * Answers an event bus request with the current player's clan id. When the clans feature is off it
 * logs a warning and returns an empty id without asking the provider; otherwise it returns
 * whatever id the clan info provider gives.
 */
using System.Threading.Tasks;
using EventBus.Events.Data;
using BRITEVEX.Clans.Arena.Config;
using BRITEVEX.Clans.Arena.Contracts;
using BRITEVEX.Clans.Arena.Provider;
using BRITEVEX.EventBusExtensions.RequestCommands;
using XLog;

namespace BRITEVEX.Clans.Arena.Commands
{
    public class GetCurrentClanIdEventBusCommand : IEventBusRequestCommand<UnitSerializable, CurrentClanIdDto>
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("GetCurrentClanIdEventBusCommand");

        private readonly IClanConfig _clanConfig;
        private readonly IClanInfoProvider _clanInfoProvider;

        public GetCurrentClanIdEventBusCommand(IClanConfig clanConfig, IClanInfoProvider clanInfoProvider)
        {
            _clanConfig = clanConfig;
            _clanInfoProvider = clanInfoProvider;
        }

        public async Task<CurrentClanIdDto> Execute(UnitSerializable arg, System.Threading.CancellationTokenSource cancellationTokenSource)
        {
            if (!_clanConfig.IsFeatureClansEnabled)
            {
                Log.Warn("Can not get CurrentClanIdDto. Clans feature is disabled");
                // An empty id is what OpenClanWallCommand and OpenMascotItemsPageCommand test for
                // when deciding whether there is a clan to open.
                return new CurrentClanIdDto {ClanId = string.Empty};
            }

            var clanId = await _clanInfoProvider.GetCurrentClanId();
            return new CurrentClanIdDto {ClanId = clanId};
        }
    }
}
