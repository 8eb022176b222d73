/*
 * Win reward model built from a win DTO: base reward fields plus tournament, group and reward ids.
 */
using BRITEVEX.ClansTournaments.ClansTournamentsWinPopup.Dto;
using BRITEVEX.ClansTournaments.Common.Model;

namespace BRITEVEX.ClansTournaments.ClansTournamentsWinPopup.Model
{
	public class ClansTournamentsWinModel : ClansTournamentRewardModel
	{
		public string TournamentId { get; }
		
		public string ClansGroupId { get; }
		
		public string RewardId { get; }

		public ClansTournamentsWinModel(ClansTournamentsWinDto dto, string tournamentId, string clansGroupId) 
			: base(dto.rank, dto.bundleId, dto.coinsAmount, dto.assetId)
		{
			// The ids arrive as parameters, so a plain win DTO without them can still be wrapped.
			TournamentId = tournamentId;
			ClansGroupId = clansGroupId;
			RewardId = dto.rewardId;
		}
	}
}
