using System.Threading;
using Monosyne;
using BRITEVEX.BoardGame.View;
using BRITEVEX.BoardGame.View.Interface;
using BRITEVEX.BoardGame.View.Model;

namespace BRITEVEX.BoardGame.Builder
{
	/// <summary>
	/// Builds the plain pawn move animation, for boards that play no landing of their own.
	/// </summary>
	public class PawnMoveAnimationBuilder : IPawnMoveAnimationBuilder
	{
		public PawnMoveAnimation Build(Game game, IBoardPawn pawn, BoardPositionCalculator calculator, CancellationToken token,
			PawnAnimationViewModel pawnAnimationViewModel)
		{
			return new PawnMoveAnimation(game, pawn, calculator, token, pawnAnimationViewModel);
		}
	}
}
