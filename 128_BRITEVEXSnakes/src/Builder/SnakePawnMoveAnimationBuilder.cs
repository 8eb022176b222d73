/*
 * Gives the board game framework snake-specific pawn move animations: Build passes each of its
 * arguments unchanged into a new SnakePawnMoveAnimation, so every call returns a fresh animation
 * tied to the given cancellation token.
 */
using System.Threading;
using Monosyne;
using BRITEVEX.BoardGame;
using BRITEVEX.BoardGame.Builder;
using BRITEVEX.BoardGame.View;
using BRITEVEX.BoardGame.View.Interface;
using BRITEVEX.BoardGame.View.Model;
using BRITEVEX.Snakes.View;

namespace BRITEVEX.Snakes.Builder
{
	public class SnakePawnMoveAnimationBuilder : IPawnMoveAnimationBuilder
	{
		public PawnMoveAnimation Build(Game game, IBoardPawn pawn, BoardPositionCalculator calculator,
			CancellationToken token, PawnAnimationViewModel pawnAnimationViewModel)
		{
			return new SnakePawnMoveAnimation(game, pawn, calculator, token, pawnAnimationViewModel);
		}
	}
}
