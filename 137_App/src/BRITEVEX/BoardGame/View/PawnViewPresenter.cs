using System;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Content;
using Monosyne.Scene.V3;
using SF.Common.UI;
using BRITEVEX.BoardGame.View.Interface;

namespace BRITEVEX.BoardGame.View
{
	/// <summary>
	/// A pawn's scene on the board: its position is the node's, and each change of it is told to PositionUpdate so the
	/// board can follow the pawn. Subclasses play the jumps on their scene.
	/// </summary>
	public abstract class PawnViewPresenter : UIControlV3, IBoardPawn
	{
		protected PawnViewPresenter(ContainerNode rootNode, IHierarchicContentManager contentManager)
			: base(rootNode, contentManager)
		{
		}

		public event Action<Vector2D> PositionUpdate;

		public Vector2D Position
		{
			get => TransformModel.Position;
			set
			{
				TransformModel.Position = value;
				PositionUpdate?.Invoke(value);
			}
		}

		/// <summary>
		/// Puts the pawn in the holder (taking it from the one it was in).
		/// </summary>
		public IBoardPawn WithContainer(ContainerNode containerItem)
		{
			containerItem.AddChild(this);
			return this;
		}

		public abstract void OneJump(MovementDirection direction);

		public abstract void FinalJump(MovementDirection direction);

		public abstract void ShowStatic(MovementDirection direction);

		public abstract Task StopJumps();

		public abstract Task ShowFadeIn();

		public abstract void StopJumpSound();

		public abstract void ManyJumpsOnLadder();

		public abstract void ManyJumpsOnSnake();
	}
}
