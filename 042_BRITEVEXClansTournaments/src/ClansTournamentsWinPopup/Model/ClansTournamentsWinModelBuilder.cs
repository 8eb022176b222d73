/*
 * Validates win DTOs and builds win or message models, returning null instead of throwing on any
 * invalid input. Both builders share IsDtoValid, which requires rank of at least 1 and a non-empty
 * reward id. Message models also need tournament, group and clan ids, a handle source and a
 * message id.
 */
using System.Threading.Tasks;
using BRITEVEX.ClansTournaments.ClansTournamentsWinPopup.Dto;
using XLog;

namespace BRITEVEX.ClansTournaments.ClansTournamentsWinPopup.Model
{
	public class ClansTournamentsWinModelBuilder : IClansTournamentsWinModelBuilder
	{
		private static readonly Logger Log = LogManager.Default.GetLogger(nameof(ClansTournamentsWinModelBuilder));

		public ClansTournamentsWinMessageModel BuildMessageModel(ClansTournamentsWinMessageDto dto, TaskCompletionSource<bool> handleSource, string messageId)
		{
			if (!IsDtoMessageValid(dto))
			{
				return null;
			}

			if (handleSource == null)
			{
				Log.Error($"Can not build win model, because {nameof(handleSource)} == null");
				return null;
			}

			if (string.IsNullOrEmpty(messageId))
			{
				Log.Error($"Can not build win model, because string.IsNullOrEmpty({nameof(messageId)})");
				return null;
			}
			
			var model = new ClansTournamentsWinMessageModel(dto, handleSource, messageId);
			return model;
		}
		
		public ClansTournamentsWinModel BuildModel(ClansTournamentsWinDto dto, string tournamentId, string clansGroupId)
		{
			// Tournament and group ids are not checked, so null or empty values pass into the
			// model.
			if (!IsDtoValid(dto))
			{
				return null;
			}
			
			var model = new ClansTournamentsWinModel(dto, tournamentId, clansGroupId);
			return model;
		}

		private bool IsDtoMessageValid(ClansTournamentsWinMessageDto dto)
		{
			// A null dto fails IsDtoValid first, which logs at info level, and then also writes
			// this error log.
			if (!IsDtoValid(dto) || string.IsNullOrEmpty(dto.tournamentId) || string.IsNullOrEmpty(dto.clansGroupId) || string.IsNullOrEmpty(dto.clanId))
			{
				Log.Error("Can not build win model, because dto has incorrect data");
				return false;
			}

			return true;
		}
		
		private bool IsDtoValid(ClansTournamentsWinDto dto)
		{
			if (dto == null)
			{
				// This is logged at info rather than error because the message treats null as no
				// available rewards.
				Log.Info("Can not build win model, because dto == null. Looks like no available rewards");
				return false;
			}

			// Example: rank 0 or -1 is rejected, while rank 1 with rewardId "r1" passes.
			if (dto.rank <= 0 || string.IsNullOrEmpty(dto.rewardId))
			{
				Log.Error("Can not build win model, because dto has incorrect data");
				return false;
			}

			return true;
		}
	}
}
