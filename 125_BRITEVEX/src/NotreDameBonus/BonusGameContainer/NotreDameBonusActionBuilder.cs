/*
 * Builds the animation sequences for a wheel bonus game. The start and restore sequences fill the
 * eight segments and the counters from the start model. The click sequence either toggles the help
 * page or starts the wheel. The click-response sequence stops the wheel on the selected item,
 * plays the win, and then either finishes the game or queues another voice-over. Each public
 * method creates its own series builder and returns the built action; the only state kept between
 * calls is _isStartVo, which picks the voice-over set a spin click waits on, and the random source
 * used to pick voice-overs.
 */
using System;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Contracts.Builders;
using BRITEVEX.AnimationBuilder.Implementation.Builders;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Dto;
using BRITEVEX.NotreDameBonus.BonusGameContainer.Models;
using BRITEVEX.TextValueFormatter.Contracts;
using BRITEVEX.TextValueFormatter.Implementation;

namespace BRITEVEX.NotreDameBonus.BonusGameContainer
{
	using AnimationBuilder = BRITEVEX.AnimationBuilder.Implementation.Builders.AnimationBuilder;

	public class NotreDameBonusActionBuilder : IMinigameActionBuilder<NotreDameBonusStartModel, NotreDameBonusClickModel>
	{
		private readonly IValueFormatter _simpleDigitRangeFormatter = new SimpleDigitRangeFormatter();
		private readonly Random _random;
		/// <summary>
		/// True from BuildStartAnimation until the first spin click. While true, a spin waits on
		/// voice-over set 0, which the start sequence plays; after that it waits on set 1.
		/// BuildRestoreAnimation leaves the flag unchanged.
		/// </summary>
		private bool _isStartVo;

		public NotreDameBonusActionBuilder()
		{
			_random = new Random();
		}

		public Monosyne.Actions.Interval.AbstractIntervalAction BuildStartAnimation(NotreDameBonusStartModel dto, IActionFactoryContainer actionFactoryContainer)
		{
			_isStartVo = true;
			IAnimationBuilder builder = AnimationBuilder.CreateSeries(actionFactoryContainer);
			AppendInitValuesSetting(builder, dto);
			// The player must click the start button while the popup is shown, and the background
			// sound and root show play only after the popup returns to default.
			builder
				.State
				.WaitState("start_popup", "show")
				.Button
				.WaitForClick("btn_start")
				.State
				.WaitState("start_popup", "default");
			AppendInitAnimations(builder);
			PlayRandomVoiceOvers(builder, "sound_randomSet_0", 8);

			return builder.Build();
		}

		public Monosyne.Actions.Interval.AbstractIntervalAction BuildRestoreAnimation(NotreDameBonusStartModel dto, IActionFactoryContainer actionFactoryContainer)
		{
			IAnimationBuilder builder = AnimationBuilder.CreateSeries(actionFactoryContainer);
			AppendInitValuesSetting(builder, dto);
			AppendInitAnimations(builder);
			PlayRandomVoiceOvers(builder, "sound_randomSet_1", 10);
			return builder.Build();
		}

		public Monosyne.Actions.Interval.AbstractIntervalAction BuildClickAnimation(UserActionResult userChoice, IActionFactoryContainer actionFactoryContainer)
		{
			IAnimationBuilder builder = AnimationBuilder.CreateSeries(actionFactoryContainer);

			// Chosen before the flag is cleared below, so the first spin after the start sequence
			// still targets set 0.
			string soundType = _isStartVo
				? "sound_randomSet_0"
				: "sound_randomSet_1";

			if (userChoice.UserActionType == UserActionType.MoreInfo)
			{
				// UserChoose 0 opens the help page by pressing and disabling the more-info button;
				// any other value hides the page and puts the button back up.
				if (userChoice.UserChoose == 0)
				{
					builder
						.Group
						.Series()
						.State.WaitState(string.Format("btn_moreInfo", userChoice.UserChoose), "down")
						.State.ChangeState(string.Format("btn_moreInfo", userChoice.UserChoose), "disable", false)
						.State.WaitState("helpPage", "show")
						.Group.End();
				}
				else
				{
					builder
						.Group
						.Series()
						.State.WaitState("helpPage", "hide")
						.State.ChangeState(string.Format("btn_moreInfo", userChoice.UserChoose), "up", false)
						.Group.End();
				}
			}
			else
			{
				_isStartVo = false;
				// The spin starts the wheel, then waits on the active "timer_" voice-over state of
				// the chosen set before resetting that set to default.
				builder.Wheel.Start("wheel");
				builder
					.State
					.WaitActiveState(soundType, "timer_", true)
					.State.ChangeState(soundType, "default", false);
			}

			return builder.Build();
		}

		public Monosyne.Actions.Interval.AbstractIntervalAction BuildClickResponseAnimation(NotreDameBonusClickModel dto, IActionFactoryContainer actionFactoryContainer)
		{
			IAnimationBuilder builder = AnimationBuilder.CreateSeries(actionFactoryContainer);
			// SelectedItemId indexes FeatureItems directly, so it must lie within that list.
			int extraSpins = dto.FeatureItems[dto.SelectedItemId].ExtraSpins;
			// Shows the count without the extra spins just won, and the win animation adds them
			// back. Example: SpinsLeft 5 and ExtraSpins 2 show 3 when the wheel stops, then 5 once
			// the win plays.
			builder.Text.ChangeText("txt_spinsLeft", _simpleDigitRangeFormatter.Format(dto.SpinsLeft - extraSpins));
			builder.Wheel.Stop("wheel", dto.SelectedItemId);
			AppendWinAnimation(dto, builder);

			// Only a completed game gets the finish popup; otherwise another set-1 voice-over is
			// queued for the next spin.
			if (dto.State == MiniGameClickState.MiniGameCompleted)
			{
				AppendFinishAnimations(builder, dto);
			}
			else
			{
				PlayRandomVoiceOvers(builder, "sound_randomSet_1", 10);
			}

			return builder.Build();
		}

		/// <summary>
		/// Sets every segment and counter inside one parallel group, so all values appear together.
		/// </summary>
		private void AppendInitValuesSetting(IAnimationBuilder builder, NotreDameBonusStartModel dto)
		{
			builder
				.Group
				.Parallel();

			// Reads exactly eight feature items, one per wheel segment, so FeatureItems needs at
			// least eight entries.
			for (int i = 0; i < 8; i++)
			{
				string segmentKey = string.Format("segment_{0}", i);

				// Segments that grant extra spins show the plus-pick state with a multiplier and a
				// spin count. The rest show only the collect multiplier. Each multiplier has an
				// 'x' appended.
				if (dto.FeatureItems[i].ExtraSpins > 0)
				{
					string featureItemMultiplier = string.Format("segment_txt_multiplier_{0}", i);
					string featureItemPick = string.Format("segment_txt_pick_{0}", i);
					builder.State.ChangeState(segmentKey, "plus_pick", false);
					builder.Text.ChangeText(featureItemMultiplier, _simpleDigitRangeFormatter.Format(dto.FeatureItems[i].Multiplier) + 'x');
					builder.Text.ChangeText(featureItemPick, _simpleDigitRangeFormatter.Format(dto.FeatureItems[i].ExtraSpins));
				}
				else
				{
					string featureItemCollect = string.Format("segment_txt_collect_{0}", i);
					builder.State.ChangeState(segmentKey, "default", false);
					builder.Text.ChangeText(featureItemCollect, _simpleDigitRangeFormatter.Format(dto.FeatureItems[i].Multiplier) + 'x');
				}
			}

			// Non-slot launches label the bet as "bet", and all others as "average".
			string bet_label = dto.IsNonSlotLaunch ? 
				"bet" :
				"average";

			builder
				.State
				.ChangeState("average_bet_label", bet_label, false)
				.Text.ChangeText("txt_spinsLeft", _simpleDigitRangeFormatter.Format(dto.SpinsLeft))
				.Text.ChangeText("txt_bet", _simpleDigitRangeFormatter.Format(dto.AverageBet))
				.Text.ChangeText("average_bet", _simpleDigitRangeFormatter.Format(dto.AverageBet))
				.Text.ChangeText("total_multiplier", _simpleDigitRangeFormatter.Format(dto.TotalMultiplier))
				.Group.End();
		}

		private static void AppendInitAnimations(IAnimationBuilder builder)
		{
			builder.Sound.PlaySound("sound_background", false);
			builder.State.WaitState("root", "show");
		}

		/// <summary>
		/// Runs the segment win, the multiplier update and the optional spins-left refresh side by
		/// side inside one parallel group, which is closed at the end.
		/// </summary>
		private void AppendWinAnimation(NotreDameBonusClickModel dto, IAnimationBuilder builder)
		{
			builder
				.Group
				.Parallel();
			builder.Group.Series()
				.State
				.WaitState("segment_win", "play")
				.State
				.ChangeState("segment_win", "default", false)
				.Group.End();
			// The total multiplier text changes only after the multiplier play animation
			// completes.
			builder.Group.Series()
				.State.WaitState("win_multiplier", "play")
				.Text.ChangeText("total_multiplier", _simpleDigitRangeFormatter.Format(dto.TotalMultiplier))
				.Group.End();
			// Only items that grant extra spins refresh the spins-left count, restoring the full
			// value that BuildClickResponseAnimation held back.
			if (dto.FeatureItems[dto.SelectedItemId].ExtraSpins > 0)
			{
				builder
					.Text.ChangeText("txt_spinsLeft", _simpleDigitRangeFormatter.Format(dto.SpinsLeft))
					.State.ChangeState("spins_left", "play", false);
			}

			builder
				.Group.End();
		}

		/// <summary>
		/// Resets the set-1 voice-over and, after a delay of 3000, stops the background sound
		/// before the result is shown.
		/// </summary>
		private void AppendFinishAnimations(IAnimationBuilder builder, NotreDameBonusClickModel dto)
		{
			builder.State.ChangeState("sound_randomSet_1", "default", false);
			builder.General.Delay(3000);
			builder.Sound.StopSound("sound_background");

			string totalWinFinishAnimation = dto.IsNonSlotLaunch
				? "bet"
				: "average_bet";

			// Ticket games also play the first-visit ticket intro and dispatch ProgressMapLevelUp
			// with no payload.
			if (dto.IsTicketGame)
			{
				builder
					.State.ChangeState("first_visit_ticket", "intro", false)
					.Event.DispatchEvent("ProgressMapLevelUp", null);
			}

			// The formula text reads as average bet times total multiplier equals win amount.
			// BonusGameFinishedWithPrize carries WinData and is dispatched only after the back
			// button is clicked, after which the end popup is reset.
			builder
				.Text.ChangeText("formula_txt", $"{_simpleDigitRangeFormatter.Format(dto.AverageBet)} x {_simpleDigitRangeFormatter.Format(dto.TotalMultiplier)} = {_simpleDigitRangeFormatter.Format(dto.WinData.WinAmount)}")
				.Text.ChangeText("txt_totalWin", _simpleDigitRangeFormatter.Format(dto.WinData.WinAmount))
				.State.ChangeState("total_prize", totalWinFinishAnimation, false)
					.State.WaitState("end_popup", "show")
					.Button.WaitForClick("btn_backToGame")
					.Event.DispatchEvent("BonusGameFinishedWithPrize", dto.WinData)
					.State.ChangeState("end_popup", "default", false);
		}

		/// <summary>
		/// Random.Next excludes its upper bound, so an amount of 8 picks one of timer_1 to timer_7,
		/// and 10 picks timer_1 to timer_9. The short delay runs before the state change.
		/// </summary>
		private void PlayRandomVoiceOvers(IAnimationBuilder builder, string voiceOversId, int voiceOversAmount)
		{
			string voiceOverIndex = string.Format("timer_{0}", _random.Next(1, voiceOversAmount));	
			builder.General.Delay(100).State.ChangeState(voiceOversId, voiceOverIndex, false);
		}
	}
}
