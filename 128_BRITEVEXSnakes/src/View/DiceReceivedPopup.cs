/*
 * Binds the ready-to-roll popup scene to the shared moves-received popup logic.
 * InitializeComponents looks up the scene nodes, and the overridden button and checkbox properties
 * hand them to the base class. The base class then calls back into SetMovesLeftText and the two
 * state switches, which post "Regular" or "MaximumReached" to the main container's state machine.
 * The public one-line methods each post a single named event to one node's state machine.
 */
using ContentSystem.Scenes;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using SF.Common.UI.ModelView;
using BRITEVEX.BoardGame.View;
using BRITEVEX.TextResources;

namespace BRITEVEX.Snakes.View
{
	[SceneResource("SnlGame/Popups/ReadyToRoll/sceneSnlReadyToRollPopup@.object", ScreenConstructor.GalrorioDialogs, SceneVersion.Scene1)]
	public class DiceReceivedPopup : MovesReceivedPopup
	{
		/// <summary>
		/// All eight fields are filled only by InitializeComponents; until it runs, every property
		/// and helper that reads them would dereference null.
		/// </summary>
		public ControlNode _popup;
		public ControlNode _readyToRollSound;
		public ControlNode _mainContainer;
		public ButtonNode _closeBtn;
		public BitmapTextNode _rollsLeftTxt;
		public ButtonNode _laterBtn;
		public ButtonNode _letsPlayBtn;
		public CheckBoxNode _checkBox;

		public DiceReceivedPopup(ContainerNode rootSceneObject,
			Monosyne.Content.IHierarchicContentManager contentManager) : base(rootSceneObject, contentManager)
		{
		}
		
		protected override ButtonNode CloseButton => _closeBtn;
		protected override ButtonNode LaterButton => _laterBtn;
		protected override ButtonNode LetsPlayButton => _letsPlayBtn;
		protected override CheckBoxNode CheckBox => _checkBox;

		/// <summary>
		/// Only diceRolls is formatted into the localized template, as a plain ToString value; for
		/// example, 4 fills the template's placeholder with "4".
		/// </summary>
		protected override void SetMovesLeftText(int diceRolls, int maxDiceRolls)
		{
			_rollsLeftTxt.TextLineRenderer.Text = string.Format(AppResources.Snake_DiceReceived_RollsAmount, diceRolls.ToString());
		}

		protected override void SwitchToRegularState()
		{
			MainContainer_Regular();
		}

		protected override void SwitchToMaximumReachedState()
		{
			MainContainer_MaximumReached();
		}
		
		public void Popup_Show() =>
			_popup.PostStateMachineEvent("show");

		public void Popup_Hide() =>
			_popup.PostStateMachineEvent("hide");

		public void MainContainer_Regular() =>
			_mainContainer.PostStateMachineEvent("Regular");

		public void MainContainer_MaximumReached() =>
			_mainContainer.PostStateMachineEvent("MaximumReached");

		public void LaterBtn_Up() =>
			_laterBtn.PostStateMachineEvent("up");

		public void LetsPlayBtn_Up() =>
			_letsPlayBtn.PostStateMachineEvent("up");

		public void CheckBox_Up() =>
			_checkBox.PostStateMachineEvent("up");

		public void CloseBtn_Up() =>
			_closeBtn.PostStateMachineEvent("up");

		public void ReadyToRollSound_Off() =>
			_readyToRollSound.PostStateMachineEvent("off");

		public void ReadyToRollSound_Play() =>
			_readyToRollSound.PostStateMachineEvent("play");

		/// <summary>
		/// Lookups are nested, so the order matters. _mainContainer is searched inside _popup, and
		/// the text, buttons and checkbox are searched inside _mainContainer, so each parent must
		/// be assigned before its children. The base call comes last, so the base sees every field
		/// already set.
		/// </summary>
		protected override void InitializeComponents()
		{
			_popup = _sceneObject.FindById<ControlNode>("popup");
			_readyToRollSound = _sceneObject.FindById<ControlNode>("ReadyToRollSound");
			_mainContainer = _popup.FindById<ControlNode>("MainContainer");
			_closeBtn = _popup.FindById<ButtonNode>("CloseBtn");
			_rollsLeftTxt = _mainContainer.FindById<BitmapTextNode>("RollsLeftTxt");
			_laterBtn = _mainContainer.FindById<ButtonNode>("LaterBtn");
			_letsPlayBtn = _mainContainer.FindById<ButtonNode>("LetsPlayBtn");
			_checkBox = _mainContainer.FindById<CheckBoxNode>("CheckBox");

			base.InitializeComponents();
		}
	}
}
