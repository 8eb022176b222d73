/*
 * Opens the map shown after a board is finished, given the rewards list and a locked view context,
 * and returns a map result.
 */
using System.Threading.Tasks;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using BRITEVEX.BoardGame.API.Model.Reward;
using BRITEVEX.BoardGame.Model.Enum;

namespace BRITEVEX.BoardGame.Command.Interface
{
	public interface IOpenBoardFinishedMapCommand
	{
		Task<BoardMapResult> Execute(ControllerBase controller, BoardRewardsListModel rewardList, IViewContext lockedContext);
	}
}
