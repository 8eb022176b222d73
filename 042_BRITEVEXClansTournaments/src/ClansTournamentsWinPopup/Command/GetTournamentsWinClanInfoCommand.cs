/*
 * Fetches display info for one clan by id over the event bus and turns it into a
 * TournamentParticipantClanInfoModel. Execute sends a GetClansListInfo request to BRITEVEX.Clans
 * with a one-id list and takes the first returned entry. It returns
 * TournamentParticipantClanInfoModel.Empty, and logs an error, when the response, its list, the
 * entry, the name, the logo or the small logo URL is null or empty. Callers detect failure by
 * comparing against Empty rather than null.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using EventBus;
using BRITEVEX.ClansTournaments.Common.Model;
using BRITEVEX.ClansTournaments.Contracts;
using XLog;

namespace BRITEVEX.ClansTournaments.ClansTournamentsWinPopup.Command
{
	public class GetTournamentsWinClanInfoCommand : IGetTournamentsWinClanInfoCommand
	{
		private static readonly Logger Log = LogManager.Default.GetLogger(nameof(GetTournamentsWinClanInfoCommand));
		
		private readonly IEventBusService _eventBusService;

		public GetTournamentsWinClanInfoCommand(IEventBusService eventBusService)
		{
			_eventBusService = eventBusService;
		}

		public async Task<TournamentParticipantClanInfoModel> Execute(string ownClanId, CancellationToken stopToken)
		{
			var clansRequest = await _eventBusService.PublishRequest<ClansListInfoResponseDto>("BRITEVEX.Clans",
				"GetClansListInfo", new ClansListInfoRequestArg { ClanIds = new []{ownClanId} }, stopToken).Task;
			// Only the first entry is used. The null-conditional access keeps this line from
			// throwing before the checks below, and an empty list yields null here, which the
			// clanInfo check catches.
			var clanInfoDto = clansRequest?.ClansList?.FirstOrDefault();
			if (clansRequest == null || clansRequest.ClansList == null)
			{
				Log.Error("Return TournamentParticipantClanInfoModel.Empty because clansRequest.ClansList is null");
				return TournamentParticipantClanInfoModel.Empty;
			}

			if (clanInfoDto == null)
			{
				Log.Error("Return TournamentParticipantClanInfoModel.Empty because clanInfo is null");
				return TournamentParticipantClanInfoModel.Empty;
			}

			if (string.IsNullOrEmpty(clanInfoDto.ClanName))
			{
				Log.Error("Return TournamentParticipantClanInfoModel.Empty because clanInfo.ClanName IsNullOrEmpty");
				return TournamentParticipantClanInfoModel.Empty;
			}

			if (clanInfoDto.ClanInfoLogo == null)
			{
				Log.Error("Return TournamentParticipantClanInfoModel.Empty because clanInfo.ClanInfoLogo is null");
				return TournamentParticipantClanInfoModel.Empty;
			}

			if (string.IsNullOrEmpty(clanInfoDto.ClanInfoLogo.SmallLogoUrl))
			{
				Log.Error("Return TournamentParticipantClanInfoModel.Empty because clan logo image url IsNullOrEmpty");
				return TournamentParticipantClanInfoModel.Empty;
			}
			
			// Name and small logo URL are known non-empty here, and the last argument is true for
			// every model built this way.
			var model = new TournamentParticipantClanInfoModel(clanInfoDto.ClanId, 
				clanInfoDto.ClanName, 
				clanInfoDto.ClanInfoLogo.SmallLogoUrl,
				true);
			return model;
		}
	}
}
