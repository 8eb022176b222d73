/*
 * Maps a user-progress DTO to a BoardUserStateModel holding the goal amount, the state total and
 * both token counts.
 */
using BRITEVEX.BoardGame.API.Model;
using BRITEVEX.BoardGame.Model.Dto;

namespace BRITEVEX.BoardGame.Model.Builder
{
	public class BoardUserProgressModelBuilder
	{
		public BoardUserStateModel BuildUserProgressModel(UserProgressDto dto)
		{
			if (!ValidateDto(dto))
				return BoardUserStateModel.Empty;

			return new BoardUserStateModel(dto.goal.amount, dto.state.total, dto.tokens, dto.maxTokens);
		}

		/// <summary>
		/// A null DTO, goal or state gives Empty without any logging; tokens and maxTokens are not
		/// range-checked.
		/// </summary>
		private static bool ValidateDto(UserProgressDto dto)
		{
			return dto != null && dto.goal != null && dto.state != null;
		}
	}

}
