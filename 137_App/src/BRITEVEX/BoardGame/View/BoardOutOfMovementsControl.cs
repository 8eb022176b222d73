using System;
using Monosyne.Content;
using Monosyne.Scene.V3;
using SF.Common.UI;

namespace BRITEVEX.BoardGame.View
{
	/// <summary>
	/// Shown instead of the roll control when no moves are left: "let's go" leaves the board to earn moves, "view board"
	/// uncovers the board. Subclasses pass their buttons' clicks on through the Click methods.
	/// </summary>
	public abstract class BoardOutOfMovementsControl : UIControlV3
	{
		protected BoardOutOfMovementsControl(ContainerNode rootNode, IHierarchicContentManager contentManager) : base(rootNode, contentManager)
		{
		}

		public event Action LetsGoClick;
		public event Action ViewBoardBtnClick;

		public abstract void Show();

		public abstract void Hide();

		protected void ClickLetsGo() => LetsGoClick?.Invoke();

		protected void ClickViewBoardButton() => ViewBoardBtnClick?.Invoke();
	}
}
