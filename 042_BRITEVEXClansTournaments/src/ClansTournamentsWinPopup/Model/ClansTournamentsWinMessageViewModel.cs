/*
 * Win view model that also carries the sender's completion handle, so whoever dequeues or discards
 * the queued message can resolve it. All display data goes unchanged to
 * ClansTournamentsWinViewModel.
 */
using System.Threading.Tasks;
using BRITEVEX.ClansTournaments.Common.Model;

namespace BRITEVEX.ClansTournaments.ClansTournamentsWinPopup.Model
{
	public class ClansTournamentsWinMessageViewModel : ClansTournamentsWinViewModel, IClansTournamentsWinMessageViewModel
	{
		public TaskCompletionSource<bool> Handle { get; }

		public ClansTournamentsWinMessageViewModel(string clansGroupId, 
		                                           int rank, 
		                                           double coinsAmount, 
		                                           string rewardCustomImageUrl, 
		                                           string rewardDefaultImageUrl, 
		                                           string rewardId, 
		                                           TournamentParticipantClanInfoModel clanInfoModel, 
		                                           TaskCompletionSource<bool> handle) 
			: base(clansGroupId, rank, coinsAmount, rewardCustomImageUrl, rewardDefaultImageUrl, rewardId, clanInfoModel)
		{
			// The interactor passes the message model's MessageHandle here, so resolving Handle
			// resolves that same task.
			Handle = handle;
		}
	}
}
