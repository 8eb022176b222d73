/*
 * Drives the dice widget for the snakes board. It turns roll-button taps into base-class roll
 * requests and plays the dice face and finish animation for a result. It also toggles the widget's
 * visibility and its shield appear or disappear animations. The roll and close buttons are
 * disabled on a roll and re-enabled only by Show, so Show must be called before another roll can
 * be tapped. Every helper posts a named event to the state machine of one scene node, such as the
 * roll animation, the dice face or a sound node.
 */
using System;
using System.Threading.Tasks;
using ContentSystem.Scenes;
using Core.Utils;
using Linq.Extras;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using BRITEVEX.BoardGame.API.Model;
using BRITEVEX.BoardGame.View;
using BRITEVEX.TextResources;

namespace BRITEVEX.Snakes.View
{
	[SceneResource("SnlGame/Dice/sceneSnlDice@.object", ScreenConstructor.GalrorioDialogs, SceneVersion.Scene1)]
	public class MovementControl : BoardMovementControl
	{
		public ControlNode _rollAnimation;
		public ControlNode _diceSound;
		public ControlNode _disappearSound;
		public ControlNode _appearSound;
		public ButtonNode _rollButton;
		public ButtonNode _closeBtn;
		public ControlNode _diceOnBoard;
		public BitmapTextNode _rollsTxt;
		
		/// <summary>
		/// Indexed by result minus one, so the entry order must match the dice faces: a result of 1
		/// maps to "NumberOne" and a result of 6 maps to "NumberSix".
		/// </summary>
		private readonly string[] _diceResultStates = 
		{ 
			"NumberOne", 
			"NumberTwo", 
			"NumberThree",
			"NumberFour",
			"NumberFive",
			"NumberSix" 
		};
		
		/// <summary>
		/// The body subscribes to the buttons directly, so it relies on the base constructor having
		/// already populated the fields through InitializeComponents.
		/// </summary>
		public MovementControl(ContainerNode rootNode, Monosyne.Content.IHierarchicContentManager contentManager)
			: base(rootNode, contentManager)
		{
			_rollButton.Clicked += () =>
			{
				// Both buttons stay disabled after a tap until Show re-enables them, so a further
				// roll or close cannot be triggered while the result is pending.
				_rollButton.Disabled = true;
				_closeBtn.Disabled = true;
				ClickOnButton();
			};

			_closeBtn.Clicked += ClickCloseButton;
		}

		public override void ShowResponseAnimation() => 
			RollAnimation_ResponseAnimation();

		/// <summary>
		/// A result between 1 and the table length (6) selects the dice face, then waits for the
		/// "FinishAnimation" transition to complete. For example, 5 posts "NumberFive". Any other
		/// value, such as 0, a negative number or 7, skips everything: no face, no animation and no
		/// hide. The returned task then completes at once.
		/// </summary>
		public override async Task ShowMovementResultAnimation(int movementResult, bool needHideControl = true)
		{
			if (movementResult > 0 && movementResult <= _diceResultStates.Length)
			{
				_diceOnBoard.PostStateMachineEvent(_diceResultStates[movementResult - 1]);
				await _rollAnimation.PostStateMachineEventAsync("FinishAnimation");

				// After a valid result the control is hidden only when needHideControl is set.
				if (needHideControl)
					Hide();
			}
		}

		/// <summary>
		/// The count goes through ToCommaSeparatedString, unlike the popups in these files, which
		/// use plain ToString for dice counts.
		/// </summary>
		public override void WithMovementsQuantity(int leftCount) =>
			_rollsTxt.TextLineRenderer.Text = string.Format(AppResources.Snake_Dice_LeftRolls, leftCount.ToCommaSeparatedString());

		public override void WithWedges(BoardWedgeModel[] boardWedges)
		{
		}

		/// <summary>
		/// Re-enables the buttons disabled by the roll tap, resets the roll animation to its
		/// default state and makes the control visible. No animation is awaited, so the task is
		/// already complete.
		/// </summary>
		public override Task Show()
		{
			_rollButton.Disabled = false;
			_closeBtn.Disabled = false;
			RollAnimation_DefaultAnimation();
			Hidden = false;
			return TaskUtils.CompletedTask;
		}

		public override void Hide()
		{
			Hidden = true;
		}

		/// <summary>
		/// Only the shield animation event is posted; Hidden is not changed here or in
		/// HideWithCollapse.
		/// </summary>
		public void ShowWithExpand()
		{
			RollAnimation_ShieldAppearAnimation();
		}

		public void HideWithCollapse()
		{
			RollAnimation_ShieldDisappearAnimation();
		}

		/// <summary>
		/// Only the close handler is detached here, because it was attached as a method group; the
		/// roll handler is an inline lambda, so it cannot be removed this way.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				_closeBtn.Clicked -= ClickCloseButton;
			}
			
			base.Dispose(disposing);
		}

		public void RollAnimation_DefaultAnimation() =>
			_rollAnimation.PostStateMachineEvent("DefaultAnimation");

		public void RollAnimation_ResponseAnimation() =>
			_rollAnimation.PostStateMachineEvent("ResponseAnimation");

		public void RollAnimation_FinishAnimation() =>
			_rollAnimation.PostStateMachineEvent("FinishAnimation");

		public void RollAnimation_ShieldDisappearAnimation() =>
			_rollAnimation.PostStateMachineEvent("ShieldDisappearAnimation");

		public void RollAnimation_ShieldAppearAnimation() =>
			_rollAnimation.PostStateMachineEvent("ShieldAppearAnimation");

		public void RollButton_Up() =>
			_rollButton.PostStateMachineEvent("up");

		public void CloseBtn_Up() =>
			_closeBtn.PostStateMachineEvent("up");

		public void DiceOnBoard_NumberOne() =>
			_diceOnBoard.PostStateMachineEvent("NumberOne");

		public void DiceOnBoard_NumberTwo() =>
			_diceOnBoard.PostStateMachineEvent("NumberTwo");

		public void DiceOnBoard_NumberThree() =>
			_diceOnBoard.PostStateMachineEvent("NumberThree");

		public void DiceOnBoard_NumberFour() =>
			_diceOnBoard.PostStateMachineEvent("NumberFour");

		public void DiceOnBoard_NumberFive() =>
			_diceOnBoard.PostStateMachineEvent("NumberFive");

		public void DiceOnBoard_NumberSix() =>
			_diceOnBoard.PostStateMachineEvent("NumberSix");

		public void DiceSound_Off() =>
			_diceSound.PostStateMachineEvent("off");

		public void DiceSound_Play() =>
			_diceSound.PostStateMachineEvent("play");

		public void DisappearSound_Off() =>
			_disappearSound.PostStateMachineEvent("off");

		public void DisappearSound_Play() =>
			_disappearSound.PostStateMachineEvent("play");

		public void AppearSound_Off() =>
			_appearSound.PostStateMachineEvent("off");

		public void AppearSound_Play() =>
			_appearSound.PostStateMachineEvent("play");

		/// <summary>
		/// _rollButton, _closeBtn and _diceOnBoard are searched inside _rollAnimation, and
		/// _rollsTxt inside _rollButton. That makes the lookup order load-bearing: each parent must
		/// be found before its children.
		/// </summary>
		protected override void InitializeComponents()
		{
			_rollAnimation = _sceneObject.FindById<ControlNode>("RollAnimation");
			_diceSound = _sceneObject.FindById<ControlNode>("DiceSound");
			_disappearSound = _sceneObject.FindById<ControlNode>("DisappearSound");
			_appearSound = _sceneObject.FindById<ControlNode>("AppearSound");
			_rollButton = _rollAnimation.FindById<ButtonNode>("RollButton");
			_closeBtn = _rollAnimation.FindById<ButtonNode>("CloseBtn");
			_diceOnBoard = _rollAnimation.FindById<ControlNode>("DiceOnBoard");
			_rollsTxt = _rollButton.FindById<BitmapTextNode>("RollsTxt");

			base.InitializeComponents();
		}
	}
}
