/*
 * Player's state on the active board: board id, tokens and their cap, position, status and shield
 * flags.
 */
using BRITEVEX.BoardGame.API.Enum;

namespace BRITEVEX.BoardGame.Model.Dto
{
	public class BoardStateDto
	{
		public int boardId;
		public int maxTokens;
		public int tokens;
		public int position;
		public BoardStatus status;

		public bool shield;
		public bool offerShield;
	}
}
