/*
 * Pawn on the board that raises position updates and can be placed in a container. It plays
 * single, final and repeated ladder or snake jumps in a direction and awaits stopping or fading
 * in.
 */
using System;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Scene.V3;

namespace BRITEVEX.BoardGame.View.Interface
{
	public interface IBoardPawn
	{
		event Action<Vector2D> PositionUpdate;
		Vector2D Position { get; set; }

		IBoardPawn WithContainer(ContainerNode containerItem);

		void OneJump(MovementDirection direction);

		void FinalJump(MovementDirection direction);

		void ShowStatic(MovementDirection direction);

		Task StopJumps();

		Task ShowFadeIn();

		void StopJumpSound();

		void ManyJumpsOnLadder();

		void ManyJumpsOnSnake();
	}
}
