/*
 * Contract for showing the shield, given the root controller, a container node, the game model, a
 * popup, the movement control and the snake pawn.
 */
using SF.Common.Controllers.Infra;
using BRITEVEX.BoardGame.API.Model;
using BRITEVEX.BoardGame.View;
using BRITEVEX.Snakes.View;
using Monosyne.Scene.V3;

namespace BRITEVEX.Snakes.Shield.Boostrap
{
	public interface IShowShieldCommand
	{
		void Execute(ControllerBase rootController, ContainerNode container, BoardGameModel gameInfo,
			BoardPopup popup, MovementControl movementControl, ISnakeBoardPawn snakeBoardPawn);
	}
}
