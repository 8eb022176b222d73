/*
 * Contract for an async command that shows the shield tooltip for a board moves result.
 */
using System.Threading.Tasks;
using SF.Common.Controllers.Infra;
using BRITEVEX.BoardGame.API.Model;

namespace BRITEVEX.Snakes.Shield.Boostrap
{
	public interface IShowShieldTooltipCommand
	{
		Task Execute(ControllerBase root, BoardMovesModel boardMovesModel);
	}
}
