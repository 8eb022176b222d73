/*
 * Answers an event bus request for lobby icon data by awaiting the board short info from the
 * snakes service and returning how long remains until it expires.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using EventBus.Events.Data;
using BRITEVEX.EventBusExtensions.RequestCommands;
using BRITEVEX.Snakes.API;
using BRITEVEX.Snakes.Contracts;

namespace BRITEVEX.Snakes.Commands
{
	public class GetSnakesLobbyIconDataEventBusCommand :
		IEventBusRequestCommand<UnitSerializable, SnakesLobbyIconData>
	{
		private readonly ISnakesService _snakesService;

		public GetSnakesLobbyIconDataEventBusCommand(ISnakesService snakesService)
		{
			_snakesService = snakesService;
		}

		public async Task<SnakesLobbyIconData> Execute(UnitSerializable arg, CancellationTokenSource cancellationTokenSource)
		{
			var shortInfo = await _snakesService.GetBoardShortInfoModel();

			// The cast truncates toward zero, and the value goes negative once the expiry has
			// passed; for example, an expiry 1.5 seconds ago gives -1500.
			var result = (long) (shortInfo.ExpiredDateTimeUtc - DateTime.UtcNow).TotalMilliseconds;

			return new SnakesLobbyIconData{ ExpirationTime = result };
		}
	}
}
