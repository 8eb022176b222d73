/*
 * Builds the animation scripts for a wheel bonus game: the opening sequence, a sequence that
 * restores a game already in progress, the immediate reaction to a user press, and the playback of
 * a server response. Each public method creates a series builder, queues state, text, sound, move
 * and event steps through the private helpers, and returns the built action. The field
 * _currentWheel carries progress between calls. A choice response sets it to 0, each wheel
 * response advances it, a restore sets it from RoundId, and spin presses read it to pick which
 * spinBtn and inner_wheel objects to animate. Values such as the sound flag are read when a script
 * is built, not when it plays.
 */
using System;
using System.Linq;
using EventBus.Events.Data;
using Monosyne.Actions.Interval;
using Monosyne.Device;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Contracts.Builders;
using BRITEVEX.AnimationBuilder.Implementation.Builders;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.BonusGame.Common.Contracts;
using BRITEVEX.FancyWheelsBonus.BonusGameContainer.Models;
using BRITEVEX.FancyWheelsBonus.Contracts;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Dto;
using BRITEVEX.TextValueFormatter;
using BRITEVEX.TextValueFormatter.Contracts;
using BRITEVEX.TextValueFormatter.Implementation.Container;

namespace BRITEVEX.FancyWheelsBonus.BonusGameContainer.Builders
{
	using AnimationBuilder = BRITEVEX.AnimationBuilder.Implementation.Builders.AnimationBuilder;

	/// <summary>
	/// The wheel index lives on the instance, so the click and response builds for one game have to
	/// go through the same instance that built that game's choice response or restore.
	/// </summary>
	public class FancyWheelsActionBuilder : IMinigameActionBuilder<FancyWheelsStartModel, FancyWheelsClickModel>
	{
		private readonly IBonusGameSoundSwitcher _bonusGameSoundSwitcher;
		/// <summary>
		/// A value of -1 means no wheel is active yet. While it is negative, spin presses add
		/// nothing beyond disabling the interact buttons. It becomes 0 or higher only through
		/// PrepareNextWheelAnimation.
		/// </summary>
		private int _currentWheel = -1;

		/// <summary>
		/// The formatters are created once and shared by all instances.
		/// MultiplierCommaSeparatedRangeFormat is used for every static multiplier text,
		/// MultiplierRangeFormat only for the count-up in PrepareWheelStopSpinAnimation, and
		/// KmbtFormatter only for the average bet.
		/// </summary>
		private static readonly IValueFormatter SimpleRangeFormat = new RangeFormatContainer(RangeFormatterInfoPresets.SimpleRangeFormatContainer);
		private static readonly IValueFormatter KmbtFormatter = new RangeFormatContainer(RangeFormatterInfoPresets.DefaultRangeFormatterInfos);
		private static readonly IValueFormatter MultiplierRangeFormat = new RangeFormatContainer(RangeFormatterInfoPresets.SimpleLowRegisterBeforeMultiplierRangeFormatContainer);
		private static readonly IValueFormatter MultiplierCommaSeparatedRangeFormat = new RangeFormatContainer(RangeFormatterInfoPresets.DoubleCommaSeparatedLowRegisterBeforeMultiplierRangeContainer);

		public FancyWheelsActionBuilder(IBonusGameSoundSwitcher bonusGameSoundSwitcher)
		{
			_bonusGameSoundSwitcher = bonusGameSoundSwitcher;
		}

		/// <summary>
		/// Multipliers, mystery counters and choice texts are all written, and every spin button is
		/// made untouchable, before the start popup waits for btn_start. The board is therefore
		/// complete when the popup closes. Passing isStart as true then waits for main_mc's
		/// transition.
		/// </summary>
		public AbstractIntervalAction BuildStartAnimation(FancyWheelsStartModel dto, IActionFactoryContainer actionFactoryContainer)
		{
			var builder = AnimationBuilder.CreateSeries(actionFactoryContainer);
			// The flag is evaluated now, while the script is built, so a sound toggle made after
			// building is not reflected in this event.
			builder.Event.DispatchEvent("IsSoundOnBonusStartEnabled", _bonusGameSoundSwitcher.IsSoundsEnabled());

			PrepareWheelsMultipliers(builder, dto);

			DisableWheelButtons(builder);

			FillMysteryNumbers(builder, dto);

			PrepareIndicators(dto, builder);

			PrepareChoiceItems(dto, builder);

			PrepareStartPopup(builder, dto.IsMfe);

			PrepareInitAnimations(builder, dto, true);

			return builder.Build();
		}

		/// <summary>
		/// Puts the board straight into the state of round RoundId. With RoundId 3, wheel_0 and
		/// wheel_1 are hidden and wheel_2 is placed at wheelPinCenter in "big_static". The steps
		/// inside the Parallel group set every field together. Only afterwards does
		/// PrepareNextWheelAnimation, with isRestore set, arm the spin button after its delay.
		/// </summary>
		public AbstractIntervalAction BuildRestoreAnimation(FancyWheelsStartModel dto, IActionFactoryContainer actionFactoryContainer)
		{
			// RoundId counts from 1 and wheel objects from 0, so round 1 maps to wheel_0.
			var currentWheel = dto.RoundId - 1;

			var builder = AnimationBuilder.CreateSeries(actionFactoryContainer);
			builder.Event.DispatchEvent("IsSoundOnBonusStartEnabled", _bonusGameSoundSwitcher.IsSoundsEnabled());

			PrepareWheelsMultipliers(builder, dto);

			DisableWheelButtons(builder);

			PrepareIndicators(dto, builder);

			// isStart is left false here, so main_mc switches to "game" without waiting for its
			// transition state.
			PrepareInitAnimations(builder, dto);

			builder.Group.Parallel();

			HideChoiceItems(builder, true);
			HideWelcomeTexts(builder);

			UpdateSideWheelsStates(builder, dto);

			RestoreTextFields(builder, dto);

			PrepareCurrentWheel(builder, currentWheel);

			builder.Group.End();

			PrepareNextWheelAnimation(builder, currentWheel, true);

			return builder.Build();
		}

		/// <summary>
		/// Built as soon as the user presses, before any server response arrives. Interact presses
		/// handle the help page and sound. Every other press plays the choice or spin reaction.
		/// </summary>
		public AbstractIntervalAction BuildClickAnimation(UserActionResult userChoice, IActionFactoryContainer actionFactoryContainer)
		{
			var builder = AnimationBuilder.CreateSeries(actionFactoryContainer);

			if (userChoice.UserActionType == UserActionType.Interact)
			{
				PrepareInteractActions(userChoice, actionFactoryContainer, builder);
			}
			else
			{
				PrepareChooseActions(userChoice, builder);
			}

			return builder.Build();
		}

		/// <summary>
		/// A response may carry a choice result, a wheel result or both. Each part that is present
		/// adds its own steps, with the choice steps first.
		/// </summary>
		public AbstractIntervalAction BuildClickResponseAnimation(FancyWheelsClickModel dto, IActionFactoryContainer actionFactoryContainer)
		{
			var builder = AnimationBuilder.CreateSeries(actionFactoryContainer);

			if (dto.ChoiceItemDto != null)
			{
				if (dto.ChoiceItemDto.GroupId == 1)
					PrepareMysteryChoiceAnimation(dto, builder);

				// The builder addresses ten wheels, wheel_0 to wheel_9. A smaller count marks the
				// rest "dis": for example, 7 disables wheel_7, wheel_8 and wheel_9.
				if (dto.ChoiceItemDto.NumberOfWheels < 10)
					DisableExtraWheels(builder, dto.ChoiceItemDto.NumberOfWheels);

				PrepareAfterChoiceAnimation(dto, builder);

				HideChoiceItems(builder);

				// The choice moves play onto wheel 0, which sets _currentWheel to 0 and arms that
				// wheel's spin button.
				PrepareNextWheelAnimation(builder, 0);

				EnableInteractButtons(builder);
			}

			if (dto.WheelItemDto != null)
			{
				PrepareWheelStopSpinAnimation(dto, builder);

				// While the game is not complete, the field is incremented before the call, so a
				// stop on wheel 4 moves play to wheel 5. On completion the finish sequence runs
				// instead, and _currentWheel stays on the last wheel.
				if (dto.State != MiniGameClickState.Completed)
				{
					PrepareNextWheelAnimation(builder, ++_currentWheel);
				}
				else
				{
					PrepareFinishAnimation(builder, dto);
				}
			}

			return builder.Build();
		}

		/// <summary>
		/// UserChoose values 9, 99 and 999 are spin presses on the current wheel. Any other value
		/// names a choice object item_N. In both cases the interact buttons are disabled first.
		/// </summary>
		private void PrepareChooseActions(UserActionResult userChoice, IAnimationBuilder builder)
		{
			EnableInteractButtons(builder, false);
			switch (userChoice.UserChoose)
			{
				case 9:
				case 99:
				case 999:
					if (_currentWheel >= 0)
					{
						// For 9 the vibration comes before the button's press state. For 99 and
						// 999 it comes after, and 99 waits for "down_silent" instead of "down".
						if (userChoice.UserChoose == 9)
							AddVibrationAction(builder, VibrateType.SpinWheel);

						var wheelSpinBtn = $"spinBtn_{_currentWheel}";
						var wheel = $"inner_wheel_{_currentWheel}";
						builder.State.WaitState(wheelSpinBtn, userChoice.UserChoose == 99 ? "down_silent" : "down");
						builder.State.ChangeState(wheelSpinBtn, "dis");
						if (userChoice.UserChoose != 9)
							AddVibrationAction(builder, VibrateType.SpinWheel);
						// The wheel is turned by -3, held for a pause, turned back by 3, and then
						// started. It keeps spinning until PrepareWheelStopSpinAnimation stops it
						// on the response's win sector.
						builder.Rotation.RotateByAngleWithDuration(wheel, -3f, 300);
						builder.General.Delay(200);
						builder.Rotation.RotateByAngleWithDuration(wheel, 3f, 250);
						builder.Wheel.Start(wheel);
						builder.Sound.PlaySound("sound_wheelSpining");
					}
					break;
				default:
					// A choice press plays the item's "down" and "winAnim" states and shows
					// additionalPanel. The item itself is hidden later by the response's bigHide
					// step and HideChoiceItems.
					var buttonName = $"item_{userChoice.UserChoose}";
					AddVibrationAction(builder, VibrateType.SpinWheel);
					builder.State.WaitState(buttonName, "down");
					builder.State.WaitState(buttonName, "winAnim");
					builder.State.WaitState("additionalPanel", "show");
					break;
			}
		}

		/// <summary>
		/// The sound button's state combines enable with the sound flag read at build time, through
		/// GetSoundButtonState.
		/// </summary>
		private void EnableInteractButtons(IAnimationBuilder builder, bool enable = true)
		{
			var soundButtonState = GetSoundButtonState(_bonusGameSoundSwitcher.IsSoundsEnabled(), enable);
			builder.State.ChangeState("btn_sound", soundButtonState);
			builder.State.ChangeState("btn_moreInfo", enable ? "up" : "disable");
		}

		/// <summary>
		/// There are four results: sound on gives "on" when enabled and "disable_on" when disabled,
		/// and sound off gives "off" or "disable_off" in the same way.
		/// </summary>
		private static string GetSoundButtonState(bool isSoundsEnabled, bool enable)
		{
			if (isSoundsEnabled)
				return enable ? "on" : "disable_on";
			else
				return enable ? "off" : "disable_off";
		}

		/// <summary>
		/// UserChoose 0 opens the help page and disables btn_moreInfo, 1 hides the page and
		/// restores the button, and any other value toggles sound.
		/// </summary>
		private void PrepareInteractActions(UserActionResult userChoice, IActionFactoryContainer actionFactoryContainer, IAnimationBuilder builder)
		{
			switch (userChoice.UserChoose)
			{
				case 0:
					builder.Group.Series();
					builder.Event.DispatchEvent("BonusGameInfoPageOpened", null);
					builder.State.WaitState("btn_moreInfo", "down");
					builder.State.ChangeState("btn_moreInfo", "disable");
					builder.State.WaitState("helpPage", "show");
					builder.Group.End();
					break;
				case 1:
					builder.Group.Series();
					builder.State.WaitState("helpPage", "hide");
					builder.State.ChangeState("btn_moreInfo", "up");
					builder.Group.End();
					break;
				default:
					// ToggleSound switches the volume while this script is being built, not when
					// it plays.
					builder.General.Custom(ToggleSound(actionFactoryContainer));
					break;
			}
		}

		/// <summary>
		/// The series blocks until btn_start is clicked. isMfe only selects the state of
		/// StartPopupBonusManiaId.
		/// </summary>
		private static void PrepareStartPopup(IAnimationBuilder builder, bool isMfe)
		{
			builder.State.ChangeState("StartPopupBonusManiaId", isMfe ? "show" : "default");
			builder.State.WaitState("start_popup", "show");
			builder.Button.WaitForClick("btn_start");
			builder.State.WaitState("start_popup", "default");
		}

		/// <summary>
		/// Texts are addressed by ItemId, so each item's ItemId has to match the index in its
		/// wheelCount_ and selectMultiplier_ object names.
		/// </summary>
		private static void PrepareChoiceItems(FancyWheelsStartModel dto, IAnimationBuilder builder)
		{
			foreach (var choiceItemDto in dto.ChoiceItems)
			{
				var wheelCountMc = $"wheelCount_{choiceItemDto.ItemId}";
				builder.Text.ChangeText(wheelCountMc, SimpleRangeFormat.Format(choiceItemDto.NumberOfWheels));

				var multiplierMc = $"selectMultiplier_{choiceItemDto.ItemId}";
				builder.Text.ChangeText(multiplierMc, MultiplierCommaSeparatedRangeFormat.Format(choiceItemDto.Multiplier));
			}
		}

		/// <summary>
		/// Both the start-screen and the in-game bet labels receive the same average bet. The prize
		/// and total-win texts are cleared, so the game opens with them blank.
		/// </summary>
		private static void PrepareIndicators(FancyWheelsStartModel dto, IAnimationBuilder builder)
		{
			var avgBetLabelState = dto.IsMfe ? "bet" : "average_bet";

			builder.State.ChangeState("average_bet_label_start", avgBetLabelState);
			builder.Text.ChangeText("count_bet", KmbtFormatter.Format(dto.AverageBet));

			builder.State.ChangeState("average_bet_label", avgBetLabelState);
			builder.Text.ChangeText("average_bet", KmbtFormatter.Format(dto.AverageBet));
			builder.Text.ChangeText("average_betFly", KmbtFormatter.Format(dto.AverageBet));

			builder.Text.ChangeText("txt_prizes", string.Empty);
			builder.State.ChangeState("prizes", "static");
			builder.Text.ChangeText("total_win", string.Empty);
		}

		/// <summary>
		/// After a fixed 1000 delay, the spinning wheel stops on WinSector. The win then flies to
		/// the prize area, and the running total is updated.
		/// </summary>
		private void PrepareWheelStopSpinAnimation(FancyWheelsClickModel dto, IAnimationBuilder builder)
		{
			var wheel = $"inner_wheel_{_currentWheel}";

			builder.Draw.DrawAbove("prizes", "winSector");
			// Update spins left
			UpdateWheelsRemaining(dto.SpinsLeft, builder);

			// Spin
			builder.General.Delay(1000);
			builder.Wheel.Stop(wheel, dto.WheelItemDto.WinSector);

			builder.Sound.StopSound("sound_wheelSpining");

			builder.Text.ChangeText("txt_flyPrizes", MultiplierCommaSeparatedRangeFormat.Format(dto.WheelItemDto.WinMultiplier));
			builder.State.WaitState("winSector", "show");
			builder.State.WaitState("prizes", "fly_toPrizes");

			// Win multipliers above 2 count the total up from its previous value: TotalMultiplier
			// 5 with WinMultiplier 3 counts from 2 to 5 over 200. Smaller wins go straight to the
			// final text.
			if(dto.WheelItemDto.WinMultiplier > 2)
				builder.Text.AnimateTextProgress("txt_prizes", dto.WheelItemDto.TotalMultiplier - dto.WheelItemDto.WinMultiplier, dto.WheelItemDto.TotalMultiplier, 200, MultiplierRangeFormat);

			// The final text overwrites whatever the count-up left, so the total always ends in
			// the comma-separated format.
			builder.Text.ChangeText("txt_prizes", MultiplierCommaSeparatedRangeFormat.Format(dto.WheelItemDto.TotalMultiplier));
			builder.State.ChangeState("winSector", "default");
			builder.State.ChangeState("prizes", "static");
		}

		/// <summary>
		/// The chosen multiplier and the wheel count fly into place together, and only then is the
		/// chosen item hidden.
		/// </summary>
		private static void PrepareAfterChoiceAnimation(FancyWheelsClickModel dto, IAnimationBuilder builder)
		{
			var buttonName = $"item_{dto.ChoiceItemDto.ItemId}";

			// Update multiplier
			builder.Text.ChangeText("total_multiplier", MultiplierCommaSeparatedRangeFormat.Format(dto.ChoiceItemDto.Multiplier));

			// Update spins left
			UpdateWheelsRemaining(dto.SpinsLeft, builder);

			// Wait animation
			builder.Group.Parallel();
			builder.State.WaitState("total_multiplier", "fly_toMultiplier");
			builder.State.WaitState("wheelRemaining", "fly");
			builder.Group.End();

			builder.State.WaitState("total_multiplier", "static");
			builder.State.WaitState("wheelRemaining", "static");

			builder.State.WaitState(buttonName, "bigHide");
		}

		/// <summary>
		/// Covers item_0 to item_4. Only the restore path passes true, which also puts each item
		/// into its "hide" state.
		/// </summary>
		private static void HideChoiceItems(IAnimationBuilder builder, bool setDisableState = false)
		{
			var maxItemIndex = 5;

			for (var i = 0; i < maxItemIndex; ++i)
			{
				var item = $"item_{i}";
				if (setDisableState)
					builder.State.ChangeState(item, "hide");

				builder.General.SetVisible(item, false);
			}
		}

		private static void HideWelcomeTexts(IAnimationBuilder builder)
		{
			builder.State.ChangeState("txtTop", "hide");
			builder.State.ChangeState("txtBottom", "hide");

			builder.General.SetVisible("txtTop", false);
			builder.General.SetVisible("txtBottom", false);
		}

		/// <summary>
		/// Writes the real values into the end texts before both mystery counters play their
		/// transition together, followed by a 500 pause.
		/// </summary>
		private static void PrepareMysteryChoiceAnimation(FancyWheelsClickModel dto, IAnimationBuilder builder)
		{
			builder.Text.ChangeText("counter_end", dto.ChoiceItemDto.NumberOfWheels.ToString());
			builder.Text.ChangeText("mysteryMultiplier_end", MultiplierCommaSeparatedRangeFormat.Format(dto.ChoiceItemDto.Multiplier));

			builder.Group.Parallel();
				builder.State.WaitState("mysteryMultiplier", "transition");
				builder.State.WaitState("mysteryWheelCount", "transition");
			builder.Group.End();

			builder.General.Delay(500);
		}

		/// <summary>
		/// First, total_win counts up to AverageBet × TotalMultiplier. If TotalWin exceeds that
		/// product rounded down, total_multiplier flies in and a second count runs from 0 to
		/// TotalWin. For example, AverageBet 2 and TotalMultiplier 3 give 6, so a TotalWin of 12
		/// adds the second count and a TotalWin of 6 does not.
		/// </summary>
		private void PrepareFinishAnimation(IAnimationBuilder builder, FancyWheelsClickModel dto)
		{
			var avgBet = Math.Floor(dto.AverageBet * dto.WheelItemDto.TotalMultiplier);

			builder.General.Delay(300);

			builder.Text.ChangeText("txt_prizesFlyTotal", MultiplierCommaSeparatedRangeFormat.Format(dto.WheelItemDto.TotalMultiplier));

			builder.Group.Parallel();
			builder.State.WaitState("prizes", "fly_toTotalWin");
			builder.State.WaitState("average_activeBet", "fly");
			builder.Group.End();

			builder.Text.AnimateTextProgress("total_win", 0, dto.AverageBet * dto.WheelItemDto.TotalMultiplier, 300, SimpleRangeFormat);

			builder.General.Delay(300);
			if (dto.WheelItemDto.TotalWin > avgBet)
			{
				builder.State.WaitState("total_multiplier", "fly_toTotalWin");
				builder.Text.AnimateTextProgress("total_win", 0, dto.WheelItemDto.TotalWin, 300, SimpleRangeFormat);
				builder.General.Delay(300);
			}

			builder.General.Delay(2000);
			// This stops the background loop that PrepareInitAnimations started.
			builder.Sound.StopSound("sound_wheelBg");

			builder.Event.DispatchEvent("IsSoundOnBonusEndEnabled", _bonusGameSoundSwitcher.IsSoundsEnabled());
			// Both events are dispatched before the end popup, which then blocks until
			// btn_backToGame is clicked.
			builder.Event.DispatchEvent("BonusGameFinishedWithPrize", new BonusGameWinDataDto(dto.BonusGameData, dto.WheelItemDto.TotalWin));

			ShowBonusEndPopup(builder, dto.WheelItemDto.TotalWin, dto.IsMfe);
		}

		private static void ShowBonusEndPopup(IAnimationBuilder builder, double totalWin, bool isMfe)
		{
			builder.State.ChangeState("EndPopupBonusManiaId", isMfe ? "show" : "default");
			builder.State.ChangeState("btn_text", isMfe ? "collect" : "continue");
			builder.Text.ChangeText("txt_totalWin", SimpleRangeFormat.Format(totalWin));
			builder.State.WaitState("end_popup", "show");
			builder.Button.WaitForClick("btn_backToGame");
			builder.State.WaitState("end_popup", "default");
		}

		/// <summary>
		/// Records the wheel in _currentWheel. Outside a restore, it moves the wheel to
		/// wheelPinCenter while the wheel plays "growth". It then hides the previous wheel, if
		/// there is one.
		/// </summary>
		private void PrepareNextWheelAnimation(IAnimationBuilder builder, int wheel, bool isRestore = false)
		{
			_currentWheel = wheel;
			var wheelMc = $"wheel_{wheel}";
			var buttonMc = $"spinBtn_{wheel}";

			if (_currentWheel > 0)
				builder.Draw.DrawAbove(wheelMc, $"wheel_{_currentWheel - 1}");

			if (!isRestore)
			{
				//move animations
				builder.Group.Parallel();

				builder.Move.MoveToObjectWithDuration(wheelMc, "wheelPinCenter", 625);
				builder.State.WaitState(wheelMc, "growth");

				builder.Group.End();
			}

			if (_currentWheel > 0)
			{
				var wheelMcPrev = $"wheel_{_currentWheel - 1}";
				builder.State.ChangeState(wheelMcPrev, "hide");
				builder.General.SetVisible(wheelMcPrev, false);
			}

			//wheel with no choice
			if (_currentWheel == 0 || isRestore)
			{
				builder.Button.SetTouchable(buttonMc, true);
				builder.State.ChangeState(buttonMc, "up");
				if (isRestore) builder.General.Delay(3000);
				builder.State.ChangeState(buttonMc, "timer");
			}
		}

		/// <summary>
		/// Starts at numberOfWheels, so the wheels that remain playable, from 0 to numberOfWheels -
		/// 1, are left unchanged.
		/// </summary>
		private static void DisableExtraWheels(IAnimationBuilder builder, int numberOfWheels)
		{
			for (int i = numberOfWheels; i < 10; i++)
			{
				var spinBtn = $"wheel_{i}";
				builder.State.ChangeState(spinBtn, "dis");
			}
		}

		/// <summary>
		/// Used by both start and restore. isStart adds the wait for main_mc's transition before
		/// the switch to "game".
		/// </summary>
		private void PrepareInitAnimations(IAnimationBuilder builder, FancyWheelsStartModel dto, bool isStart = false)
		{
			var avgBetState = dto.IsMfe ? "bet" : "average_bet";
			builder.State.ChangeState("average_bet_label_start", avgBetState);
			builder.State.ChangeState("HelpPageBonusManiaId", dto.IsMfe ? "show" : "default");
			builder.State.ChangeState("btn_sound", _bonusGameSoundSwitcher.IsSoundsEnabled() ? "on" : "off");
			builder.Sound.PlaySound("sound_wheelBg", false);

			if (isStart)
				builder.State.WaitState("main_mc", "transition");

			builder.State.ChangeState("main_mc", "game");
		}

		/// <summary>
		/// The volume is switched as a side effect of building, and the returned action only shows
		/// the new state. Building this twice without playing it switches the volume twice.
		/// </summary>
		private AbstractIntervalAction ToggleSound(IActionFactoryContainer actionFactoryContainer)
		{
			var builder = AnimationBuilder.CreateSeries(actionFactoryContainer);

			//toggle sound switcher
			_bonusGameSoundSwitcher.SwitchSoundVolume();

			//update sound mc state
			builder.State.ChangeState("btn_sound", _bonusGameSoundSwitcher.IsSoundsEnabled() ? "on" : "off");

			return builder.Build();
		}

		/// <summary>
		/// Each multiplier index j is written into segment j of all ten wheels: 3 multipliers
		/// produce 30 texts, from wheel_0_segment_0 to wheel_9_segment_2.
		/// </summary>
		private static void PrepareWheelsMultipliers(IAnimationBuilder builder, FancyWheelsStartModel startModel)
		{
			for (var j = 0; j < startModel.WheelMultipliers.Count; j++)
			{
				var multiplier = startModel.WheelMultipliers[j];
				for (var i = 0; i < 10; i++)
				{
					var multiplierHolder = $"wheel_{i}_segment_{j}";
					builder.Text.ChangeText(multiplierHolder, MultiplierCommaSeparatedRangeFormat.Format(multiplier));
				}
			}
		}

		/// <summary>
		/// Every spin button starts untouchable, and PrepareNextWheelAnimation re-enables the
		/// active one.
		/// </summary>
		private static void DisableWheelButtons(IAnimationBuilder builder)
		{
			for (int i = 0; i < 10; i++)
			{
				var wheelSpinButton = $"spinBtn_{i}";
				builder.Button.SetTouchable(wheelSpinButton, false);
			}
		}

		/// <summary>
		/// Fills the mystery counters with values from random sequences in which neighbours are
		/// never equal. counter_1 to counter_9 take values from the distinct choice wheel counts,
		/// and mysteryMultiplier_1 to mysteryMultiplier_13 take values from WheelMultipliers. Slot
		/// 0 of each group shows "?". With no choice items, the counters show 0.
		/// </summary>
		private static void FillMysteryNumbers(IAnimationBuilder builder, FancyWheelsStartModel dto)
		{
			var randomSequenceGenerator = new RandomSequenceGenerator<int>();
			var items = dto.ChoiceItems.Select(i => i.NumberOfWheels).Distinct();
			var randomWheelSet = randomSequenceGenerator.GenerateNonRepeatableInARow(10, items).ToArray();
			for (int i = 0; i < 10; i++)
			{
				var estimatedNumberOfWheels = $"counter_{i}";
				var value = i == 0 ? "?" : randomWheelSet[i].ToString();
				builder.Text.ChangeText(estimatedNumberOfWheels, value);
			}

			var randomSequenceGeneratorDbl = new RandomSequenceGenerator<double>();
			var randomMultipliersSet = randomSequenceGeneratorDbl.GenerateNonRepeatableInARow(14, dto.WheelMultipliers).ToArray();
			for (int i = 0; i < 14; i++)
			{
				var estimatedMultiplier = $"mysteryMultiplier_{i}";
				var value = i == 0 ? "?" : MultiplierCommaSeparatedRangeFormat.Format(randomMultipliersSet[i]);
				builder.Text.ChangeText(estimatedMultiplier, value);
			}
		}

		/// <summary>
		/// txt_prizes stays blank unless MultiplierSum is above 0.
		/// </summary>
		private static void RestoreTextFields(IAnimationBuilder builder, FancyWheelsStartModel dto)
		{
			builder.State.ChangeState("additionalPanel", "show");
			// Update multiplier
			builder.Text.ChangeText("total_multiplier", MultiplierCommaSeparatedRangeFormat.Format(dto.RestoredBaseMultiplier));
			// Update spins left
			UpdateWheelsRemaining(dto.SpinsLeft, builder);
			builder.State.ChangeState("total_multiplier", "static");
			builder.State.ChangeState("wheelRemaining", "static");
			builder.Text.ChangeText("txt_prizes", dto.MultiplierSum > 0 ? MultiplierCommaSeparatedRangeFormat.Format(dto.MultiplierSum) : string.Empty);
		}

		/// <summary>
		/// Places the wheel at wheelPinCenter directly in its large state, without the move and
		/// growth animation.
		/// </summary>
		private static void PrepareCurrentWheel(IAnimationBuilder builder, int currentWheel)
		{
			var wheelMc = $"wheel_{currentWheel}";
			builder.Position.ChangePosition(wheelMc, "wheelPinCenter");
			builder.State.ChangeState(wheelMc, "big_static");
		}

		/// <summary>
		/// With RoundId 3, wheel_0 and wheel_1 are hidden. With RoundId 1 or below, no wheel is
		/// hidden.
		/// </summary>
		private static void UpdateSideWheelsStates(IAnimationBuilder builder, FancyWheelsStartModel dto)
		{
			if (dto.RoundId > 1)
			{
				for (var i = 0; i < dto.RoundId - 1; i++)
				{
					var wheel = $"wheel_{i}";
					builder.State.ChangeState(wheel, "hide");
					builder.General.SetVisible(wheel, false);
				}
			}

			if (dto.RestoredNumberOfWheels < 10)
				DisableExtraWheels(builder, dto.RestoredNumberOfWheels);
		}

		/// <summary>
		/// txt_wheelRemaining switches to "show" only when exactly one remains: 1 gives "show",
		/// while 0 or 2 gives "default".
		/// </summary>
		private static void UpdateWheelsRemaining(int spinsLeft, IAnimationBuilder builder)
		{
			builder.Group.Parallel();
			builder.Text.ChangeText("wheelRemaining", spinsLeft.ToString());
			builder.State.ChangeState("txt_wheelRemaining", spinsLeft == 1 ? "show" : "default");
			builder.Group.End();
		}
		
		/// <summary>
		/// Publishes a Vibrate request on Vibration, carrying the enum's integer value.
		/// </summary>
		private static void AddVibrationAction(IAnimationBuilder builder, VibrateType type)
		{
			builder.Event.PublishRequestEvent<UnitSerializable>("Vibrate",
				new VibrateData
				{
					VibrateType = (int)type
				},
				"Vibration");
		}
    }
}
