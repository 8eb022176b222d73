/*
 * Message model: win data plus clan id, message id and the sender's completion handle.
 */
using System.Threading.Tasks;
using BRITEVEX.ClansTournaments.ClansTournamentsWinPopup.Dto;

namespace BRITEVEX.ClansTournaments.ClansTournamentsWinPopup.Model
{
	public class ClansTournamentsWinMessageModel : ClansTournamentsWinModel
	{
		public string ClanId { get; }
		
		public string MessageId { get; }
		
		public TaskCompletionSource<bool> MessageHandle { get; }

		public ClansTournamentsWinMessageModel(ClansTournamentsWinMessageDto dto, TaskCompletionSource<bool> source, string messageId) 
			: base(dto, dto.tournamentId, dto.clansGroupId)
		{
			// Tournament and group ids come from this same dto, whereas BuildModel callers pass
			// them separately.
			ClanId = dto.clanId;
			MessageId = messageId;
			MessageHandle = source;
		}
	}
}
