/*
 * Opens a board for a controller within a view context and reports the outcome as a controller
 * result.
 */
using System.Threading.Tasks;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using BRITEVEX.BoardGame.Model.Enum;

namespace BRITEVEX.BoardGame.Command.Interface
{
	public interface IOpenBoardCommand
	{
		Task<BoardControllerResult> Execute(IControllerBase controller, IViewContext context);
	}
}
