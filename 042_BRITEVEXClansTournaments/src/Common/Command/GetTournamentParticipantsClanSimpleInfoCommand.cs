/*
 * Requests simple info for a list of clan ids from the Clans module over the event bus and returns
 * the ClansList from the reply. A cancelled request, a cancelled stop token or a null reply each
 * give an empty array instead. A failed call therefore looks the same as a reply with no clans.
 */
using System.Threading;
using System.Threading.Tasks;
using EventBus;
using BRITEVEX.ClansTournaments.Contracts;
using XLog;

namespace BRITEVEX.ClansTournaments.Common.Command
{
  public class GetTournamentParticipantsClanSimpleInfoCommand : IGetTournamentParticipantsClanSimpleInfoCommand
  {
    private static readonly Logger Log = LogManager.Default.GetLogger(nameof (GetTournamentParticipantsClanSimpleInfoCommand));
    private readonly IEventBusService _eventBusService;

    public GetTournamentParticipantsClanSimpleInfoCommand(IEventBusService eventBusService)
    {
      this._eventBusService = eventBusService;
    }

    /// <summary>
    /// clanIds goes unchanged into the request argument; the reply's order and count are not
    /// checked against it here.
    /// </summary>
    public async Task<ClanSimpleInfoDto[]> Execute(string[] clanIds, CancellationToken stopToken)
    {
      EventBus.Request.Publish.IRequest<ClansListInfoResponseDto> request = this._eventBusService.PublishRequest<ClansListInfoResponseDto>("BRITEVEX.Clans", "GetClansListInfo", new ClansListInfoRequestArg()
      {
        ClanIds = clanIds
      }, stopToken);
      ClansListInfoResponseDto listInfoResponseDto1 = await request.Task;
      if (request.IsCanceled || stopToken.IsCancellationRequested)
      {
        GetTournamentParticipantsClanSimpleInfoCommand.Log.Info("StopToken cancellation requested or request.IsCanceled.");
        return Core.Utils.Array<ClanSimpleInfoDto>.Empty;
      }
      if (listInfoResponseDto1 == null)
      {
        GetTournamentParticipantsClanSimpleInfoCommand.Log.Error("Can't get clan simple info, because response is null");
        return Core.Utils.Array<ClanSimpleInfoDto>.Empty;
      }
      return listInfoResponseDto1.ClansList;
    }
  }
}
