/*
 * Events for pawn movement starting and finishing, with Subscribe and Unsubscribe to begin and end
 * listening.
 */
using System;
using BRITEVEX.BoardGame.API.Model;
namespace BRITEVEX.Snakes.Shield.Helper
{
	public interface IShieldEventBusHandler
	{
		event Action<BoardMovesModel> PawnMovementFinished;
		event Action PawnMovementStarted;

		void Subscribe();
		void Unsubscribe();
	}
}
