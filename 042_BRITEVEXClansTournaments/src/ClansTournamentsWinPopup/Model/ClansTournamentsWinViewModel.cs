/*
 * Immutable display data for one win popup: group, rank, coins, both reward image URLs, reward id
 * and clan info. HasCoinsReward decides whether the popup has a coins reward.
 */
using SF.Common.Utils;
using BRITEVEX.ClansTournaments.Common.Model;

namespace BRITEVEX.ClansTournaments.ClansTournamentsWinPopup.Model
{
	public class ClansTournamentsWinViewModel : IClansTournamentsWinViewModel
	{
		public string ClansGroupId { get; }
		
		public int Rank { get; }
		
		public double CoinsAmount { get; }
		
		public string RewardCustomImageUrl { get; }
		
		public string RewardDefaultImageUrl { get; }
		
		public string RewardId { get; }

		public TournamentParticipantClanInfoModel ClanInfoModel { get; }

		public ClansTournamentsWinViewModel(string clansGroupId, 
		                                    int rank, 
		                                    double coinsAmount, 
		                                    string rewardCustomImageUrl,
		                                    string rewardDefaultImageUrl,
		                                    string rewardId, 
		                                    TournamentParticipantClanInfoModel clanInfoModel)
		{
			ClansGroupId = clansGroupId;
			Rank = rank;
			CoinsAmount = coinsAmount;
			RewardCustomImageUrl = rewardCustomImageUrl;
			RewardDefaultImageUrl = rewardDefaultImageUrl;
			RewardId = rewardId;
			ClanInfoModel = clanInfoModel;
		}
		
		/// <summary>
		/// Recomputed on each read through IsSignificantAndMore with 0 and a 0.01 argument, rather
		/// than a plain CoinsAmount &gt; 0 test.
		/// </summary>
		public bool HasCoinsReward => CoinsAmount.IsSignificantAndMore(0d, 0.01);
	}
}
