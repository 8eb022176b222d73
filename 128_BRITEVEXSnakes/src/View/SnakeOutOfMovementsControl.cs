/*
 * Shows the out-of-rolls view and forwards its two buttons to the base class. The go-spin button
 * calls ClickLetsGo directly. The close button hides this control first and then calls
 * ClickViewBoardButton. Show and Hide only flip Hidden, and Dispose detaches the same method
 * groups the constructor attached.
 */
using ContentSystem.Scenes;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using BRITEVEX.BoardGame.View;

namespace BRITEVEX.Snakes.View
{
	[SceneResource("SnlGame/Popups/Simple/sceneSnlOutOfRolls@.object", ScreenConstructor.GalrorioDialogs, SceneVersion.Scene1)]
	public class SnakeOutOfMovementsControl : BoardOutOfMovementsControl
	{
		public ButtonNode _goSpinBtn;
		public ButtonNode _closeBtn;

		public SnakeOutOfMovementsControl(ContainerNode node, IHierarchicContentManager contentManager) : base(node, contentManager)
		{
			_goSpinBtn.Clicked += ClickLetsGo;
			_closeBtn.Clicked += ViewBoardBtnOnClicked;
		}

		/// <summary>
		/// Hiding happens before the base handler runs, so the control is already hidden by the
		/// time the board-view action takes effect.
		/// </summary>
		private void ViewBoardBtnOnClicked()
		{
			Hide();
			ClickViewBoardButton();
		}

		public override void Hide()
		{
			Hidden = true;
		}

		public override void Show()
		{
			Hidden = false;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				_goSpinBtn.Clicked -= ClickLetsGo;
				_closeBtn.Clicked -= ViewBoardBtnOnClicked;
			}

			base.Dispose(disposing);
		}
		
		public void GoSpinBtn_Up() =>
			_goSpinBtn.PostStateMachineEvent("up");

		public void CloseBtn_Up() =>
			_closeBtn.PostStateMachineEvent("up");
		
		protected override void InitializeComponents()
		{
			_goSpinBtn = _sceneObject.FindById<ButtonNode>("GoSpinBtn");
			_closeBtn = _sceneObject.FindById<ButtonNode>("CloseBtn");

			base.InitializeComponents();
		}
	}
}
