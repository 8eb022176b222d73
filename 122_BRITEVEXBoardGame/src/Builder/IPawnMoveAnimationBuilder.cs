/*
 * Creates the animation for moving one pawn from the game, a position calculator, a pawn view
 * model and a cancellation token.
 */
using System.Threading;
using Monosyne;
using BRITEVEX.BoardGame.View;
using BRITEVEX.BoardGame.View.Interface;
using BRITEVEX.BoardGame.View.Model;

namespace BRITEVEX.BoardGame.Builder
{
	public interface IPawnMoveAnimationBuilder
	{
		PawnMoveAnimation Build(Game game,
			IBoardPawn pawn,
			BoardPositionCalculator calculator,
			CancellationToken token,
			PawnAnimationViewModel pawnAnimationViewModel);
	}
}
