/*
 * Builds the picker mini-game's animations as ordered action chains that switch or wait on named
 * states of nodes found by breadth-first search of the scene. Start and reminder chains drive the
 * background, sound and voice-over; the finish chain uses the pick data and the UI control's
 * buttons to reveal the chosen item.
 */
using System;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using BRITEVEX.AnimationActions.StateMachine;
using BRITEVEX.AnimationActions.Text;

namespace BRITEVEX.Machines.Games.Game382.Slot.ScatterMiniGame
{
	internal class VegasCashPickerMiniGameActionSource
	{
		public AbstractIntervalAction GetStartAnimation(ContainerNode rootScene)
		{
			var background = rootScene.BfSearch<ControlNode>("background");
			var voMakeAChoice = rootScene.BfSearch<ControlNode>("vo_make_a_choice");
			var backgroundSound = rootScene.BfSearch<ControlNode>("sound_for_bg");
			var control = rootScene.FindByControl();
			return new SeriesAction(
				new ChangeStateAction("play", () => backgroundSound.StateMachine),
				new WaitStateAction("show", new StateMachineSource(() => control.StateMachine)),
				new ChangeStateAction("play", () => voMakeAChoice.StateMachine),
				new ChangeStateAction("anim", () => background.StateMachine)
			);
		}

		/// <summary>
		/// Switching to default first means play is entered anew on every reminder.
		/// </summary>
		public AbstractIntervalAction GetReminderAnimation(AbstractNode rootScene)
		{
			var voMakeAChoice = rootScene.BfSearch<ControlNode>("vo_make_a_choice");
			return new SeriesAction(
				new ChangeStateAction("default", () => voMakeAChoice.StateMachine),
				new ChangeStateAction("play", () => voMakeAChoice.StateMachine)
			);
		}

		public AbstractIntervalAction GetFinishAnimation(VegasCashPickerMiniGameUiControl uiControl, VegasCashPickerMiniGameDto dto)
		{
			var background = uiControl.RootScene.BfSearch<ControlNode>("background");
			var backgroundSound = uiControl.RootScene.BfSearch<ControlNode>("sound_for_bg");
			// dto.Index selects the picked button; an index outside Buttons throws here, before
			// any action runs.
			var button = uiControl.Buttons[dto.Index];
			// The background waits on its per-item state (Index 2 gives win2) before the case
			// opens and the item reveal runs.
			return new SeriesAction(
				new ChangeStateAction("default", () => backgroundSound.StateMachine),
				new WaitStateAction("win" + dto.Index, new StateMachineSource(() => background.StateMachine)),
				new ChangeStateAction("open_case", () => background.StateMachine),
				GetItemWinAnimation(dto, button)
			);
		}

		private AbstractIntervalAction GetItemWinAnimation(VegasCashPickerMiniGameDto dto, ControlNode button)
		{
			// Respin picks only play the button's respin state; other picks write the win and wild
			// amounts into the button's texts first.
			if (dto.WinType == "RESPIN")
			{
				return new WaitStateAction("respin", new StateMachineSource(() => button.StateMachine));
			}

			var textFreeSpin = button.BfSearch<AbstractNode>("txt_freeSpins");
			var textWild = button.BfSearch<AbstractNode>("txt_wild");

			// WildCount indexes VegasCashConstants.WinWildAmounts, so it must lie within that
			// array.
			return new SeriesAction(
				new ChangeTextAction(dto.WinAmount.ToString(), () => textFreeSpin),
				new ChangeTextAction(VegasCashConstants.WinWildAmounts[dto.WildCount].ToString(), () => textWild),
				new WaitStateAction("free_spin", new StateMachineSource(() => button.StateMachine))
			);
		}
	}
}
