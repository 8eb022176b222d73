/*
 * Async contract that shows a shield tooltip using a given fade node and board moves, and reports
 * the outcome as a SnakeShieldTooltipResult.
 */
using System.Threading.Tasks;
using Monosyne.Ext.Scene;
using SF.Common.Controllers.Infra;
using BRITEVEX.BoardGame.API.Model;
using BRITEVEX.Snakes.Shield.Model;

namespace BRITEVEX.Snakes.Shield.Command
{
	public interface IShowShieldTooltipInternalCommand
	{
		Task<SnakeShieldTooltipResult> Execute(ControllerBase root, FadeNode originalFadeNode, 
			BoardMovesModel boardMovesModel);
	}
}
