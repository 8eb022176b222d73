using System;
using System.Threading.Tasks;
using BRITEVEX.BoardGame.API.Enum;
using BRITEVEX.BoardGame.API.Model;

namespace BRITEVEX.BoardGame.API
{
	/// <summary>
	/// One board type's server state: the challenge, rolls, the player's progress and the expiry.
	/// </summary>
	public interface IBoardService
	{
		bool IsBoardEnabled { get; }
		DateTime ExpirationTime { get; }
		BoardType BoardType { get; }
		Task<BoardGameFullInfoModel> GetInfo();
		Task<BoardMovesModel> GetBoardMovesModel(int activeBoard);
		Task<BoardUserStateModel> GetBoardUserState();
		Task<BoardShortInfoModel> GetBoardShortInfoModel();
	}
}
