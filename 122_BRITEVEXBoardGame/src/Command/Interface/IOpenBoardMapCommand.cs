/*
 * Opens the board map in a locked view context, optionally with an extra action, which defaults to
 * none.
 */
using System.Threading.Tasks;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using BRITEVEX.BoardGame.Model.Enum;

namespace BRITEVEX.BoardGame.Command.Interface
{
	public interface IOpenBoardMapCommand
	{
		Task<BoardMapResult> Execute(ControllerBase controller, IViewContext lockedContext, MapAdditionalAction action = MapAdditionalAction.Nothing);
	}
}
