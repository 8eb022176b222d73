/*
 * Builds a BoardShortInfoModel from a short-info DTO, logging and returning
 * BoardShortInfoModel.Empty on null; the time left goes through the helper shared with
 * BoardFullInfoModelBuilder.
 */
using BRITEVEX.BoardGame.API.Model;
using BRITEVEX.BoardGame.Model.Dto;
using XLog;

namespace BRITEVEX.BoardGame.Model.Builder
{
	public class BoardShortInfoModelBuilder
	{
		private static readonly Logger Log = LogManager.Default.GetLogger(nameof(BoardShortInfoModelBuilder));

		public BoardShortInfoModel BuildInfoModel(ShortInfoDto dto)
		{
			if (dto == null)
			{
				Log.Error($"Failed to build {nameof(BoardShortInfoModel)}. {nameof(ShortInfoDto)} is null.");
				return BoardShortInfoModel.Empty;
			}

			return new BoardShortInfoModel(BoardFullInfoModelBuilder.ConvertBoardTimeLeft(dto.timeLeft), dto.challengeId);
		}
	}
}
