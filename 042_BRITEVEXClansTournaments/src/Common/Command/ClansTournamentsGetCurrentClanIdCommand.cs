/*
 * Asks the Clans module over the event bus for the current clan id and returns it. A cancelled
 * request or stop token, and a null reply, each yield an empty string, so callers cannot tell
 * these cases apart and should treat an empty result as no usable id.
 */
using System.Threading;
using System.Threading.Tasks;
using EventBus;
using EventBus.Events.Data;
using BRITEVEX.ClansTournaments.Contracts;
using XLog;

namespace BRITEVEX.ClansTournaments.Common.Command
{
  public class ClansTournamentsGetCurrentClanIdCommand : IClansTournamentsGetCurrentClanIdCommand
  {
    private static readonly Logger Log = LogManager.Default.GetLogger("UpdateTournamentParticipantsClanInfoCommand");
    private readonly IEventBusService _eventBusService;

    public ClansTournamentsGetCurrentClanIdCommand(IEventBusService eventBusService)
    {
      this._eventBusService = eventBusService;
    }

    public async Task<string> Execute(CancellationToken stopToken)
    {
      EventBus.Request.Publish.IRequest<CurrentClanIdDto> request = this._eventBusService.PublishRequest<CurrentClanIdDto>("BRITEVEX.Clans", "GetCurrentClanId", UnitSerializable.Nothing, stopToken);
      CurrentClanIdDto currentClanIdDto1 = await request.Task;
      // Checked after the await, so a reply that arrives after cancellation is discarded.
      if (request.IsCanceled || stopToken.IsCancellationRequested)
      {
        ClansTournamentsGetCurrentClanIdCommand.Log.Info("StopToken cancellation requested or request.IsCanceled.");
        return string.Empty;
      }
      if (currentClanIdDto1 == null)
      {
        ClansTournamentsGetCurrentClanIdCommand.Log.Error("Can't get clan info, because response is null");
        return string.Empty;
      }
      return currentClanIdDto1.ClanId;
    }
  }
}
