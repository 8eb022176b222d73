/*
 * Lists the board-game server calls, each keyed by board type; playing moves also needs the active
 * board number.
 */
using System.Threading.Tasks;
using BRITEVEX.BoardGame.API.Enum;
using BRITEVEX.BoardGame.Model.Dto;

namespace BRITEVEX.BoardGame.API
{
	public interface IBoardGameApi
	{
		Task<BoardPlayResultDto> GetMovesResult(BoardType type, int activeBoard);
		Task<BoardChallengeWithStateDto> GetBoardChallenge(BoardType type);
		Task<UserProgressDto> GetUserProgress(BoardType type);
		Task<ShortInfoDto> GetShortInfo(BoardType type);
	}
}
