using System;
using System.Threading.Tasks;
using Monosyne.Content;
using Monosyne.Scene.V3;
using SF.Common.UI;
using BRITEVEX.BoardGame.API.Model;

namespace BRITEVEX.BoardGame.View
{
	/// <summary>
	/// The control that rolls: the moves left, the roll's answer and result animations, and the roll and close buttons,
	/// whose clicks subclasses pass on through ClickOnButton and ClickCloseButton.
	/// </summary>
	public abstract class BoardMovementControl : UIControlV3
	{
		protected BoardMovementControl(ContainerNode rootNode, IHierarchicContentManager contentManager) : base(rootNode, contentManager)
		{
		}

		public event Action MoveButtonClicked;
		public event Action CloseButtonClicked;

		/// <summary>
		/// Plays while the roll is asked of the server.
		/// </summary>
		public abstract void ShowResponseAnimation();

		/// <summary>
		/// Shows the wedge that came up; the task ends when it has played.
		/// </summary>
		public abstract Task ShowMovementResultAnimation(int movementResult, bool needHideControl = true);

		public abstract void WithMovementsQuantity(int leftCount);

		public abstract void WithWedges(BoardWedgeModel[] boardWedges);

		public abstract Task Show();

		public abstract void Hide();

		protected void ClickOnButton() => MoveButtonClicked?.Invoke();

		protected void ClickCloseButton() => CloseButtonClicked?.Invoke();
	}
}
