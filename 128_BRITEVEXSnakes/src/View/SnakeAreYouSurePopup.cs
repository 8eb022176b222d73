/*
 * Shows a confirmation popup about saved rolls. It closes with RollNow when the roll button is
 * pressed and with Close when the close button is pressed. WithDiceAmount writes the saved count
 * into the text and returns the popup, so a caller can chain it before showing.
 */
using ContentSystem.Scenes;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using BRITEVEX.TextResources;

namespace BRITEVEX.Snakes.View
{
	[SceneResource("SnlGame/Popups/Simple/sceneSnlAreYourSure@.object", ScreenConstructor.GalrorioDialogs, SceneVersion.Scene1)]
	public class SnakeAreYouSurePopup : PopupV3<SnakeAreYouSurePopupResult>
	{
		public BitmapTextNode _rollsSavedTxt;
		public ButtonNode _rollBtn;
		public ButtonNode _closeBtn;

		public SnakeAreYouSurePopup(ContainerNode node, 
			Monosyne.Content.IHierarchicContentManager contentManager) : base(node, contentManager)
		{
			// Each button closes the popup with its own result value, so the caller can tell the
			// two choices apart through the popup's result.
			_closeBtn.Clicked += () => DoClose(SnakeAreYouSurePopupResult.Close);
			_rollBtn.Clicked += () => DoClose(SnakeAreYouSurePopupResult.RollNow);
		}
		
		public SnakeAreYouSurePopup WithDiceAmount(int diceAmount)
		{
			_rollsSavedTxt.TextLineRenderer.Text = string.Format(AppResources.Snake_AreYouSure_RollsSaved, diceAmount.ToString());
			return this;
		}

		public void RollBtn_Up() =>
			_rollBtn.PostStateMachineEvent("up");

		public void CloseBtn_Up() =>
			_closeBtn.PostStateMachineEvent("up");

		protected override void InitializeComponents()
		{
			_rollsSavedTxt = _sceneObject.FindById<BitmapTextNode>("RollsSavedTxt");
			_rollBtn = _sceneObject.FindById<ButtonNode>("RollBtn");
			_closeBtn = _sceneObject.FindById<ButtonNode>("CloseBtn");

			base.InitializeComponents();
		}
	}
}
