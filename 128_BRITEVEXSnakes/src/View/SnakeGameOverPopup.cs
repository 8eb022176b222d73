/*
 * Shows the game-over popup, which yields no meaningful result. The OK button, the close button
 * and the back button all end it through the same Close method, which completes the popup with
 * Unit.Nothing.
 */
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;

namespace BRITEVEX.Snakes.View
{
	[SceneResource("SnlGame/Popups/Simple/sceneSnlGameOver@.object", ScreenConstructor.GalrorioDialogs, SceneVersion.Scene1)]
	public class SnakeGameOverPopup : PopupV3<Unit>
	{
		public ButtonNode _okBtn;
		public ButtonNode _closeBtn;
		
		public SnakeGameOverPopup(ContainerNode node, 
			IHierarchicContentManager contentManager) : base(node, contentManager)
		{
			_closeBtn.Clicked += Close;
			_okBtn.Clicked += Close;
		}

		/// <summary>
		/// The back button takes the same path as both on-screen buttons, so every way out produces
		/// the same empty result.
		/// </summary>
		protected override void OnBackButton()
		{
			Close();
		}

		private void Close()
		{
			DoClose(Unit.Nothing);
		}

		public void OkBtn_Up() =>
			_okBtn.PostStateMachineEvent("up");

		public void CloseBtn_Up() =>
			_closeBtn.PostStateMachineEvent("up");

		protected override void InitializeComponents()
		{
			_okBtn = _sceneObject.FindById<ButtonNode>("OkBtn");
			_closeBtn = _sceneObject.FindById<ButtonNode>("CloseBtn");

			base.InitializeComponents();
		}
	}
}
