/*
 * Builds the animation sequences for the La Museum pick bonus from its start, restore and click
 * models. Each method chains steps on a series animation builder: state changes, text changes,
 * waits, delays, button waits and event dispatches. Start and restore fill the bet and reward
 * texts, start the background sound and queue a random voice-over; restore also re-marks items
 * that were already picked. A click waits on the current voice-over set, and the click response
 * reveals the picked item; on the finishing click it also dims the rest, plays the final win and
 * shows an end popup that dispatches the win event. The _isStartVo flag carries state from the
 * start animation to the next click.
 */
using System;
using Monosyne.Actions.Interval;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Contracts.Builders;
using BRITEVEX.AnimationBuilder.Implementation.Builders;
using BRITEVEX.LaMuseumBonus.BonusGameContainer.Models;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Dto;
using BRITEVEX.TextValueFormatter.Contracts;
using BRITEVEX.TextValueFormatter.Implementation;

namespace BRITEVEX.LaMuseumBonus.BonusGameContainer
{
	using AnimationBuilder = BRITEVEX.AnimationBuilder.Implementation.Builders.AnimationBuilder;

	public class LaMuseumBonusActionBuilder : IMinigameActionBuilder<LaMuseumBonusStartModel, LaMuseumBonusClickModel>
	{
		/// <summary>
		/// One random source, kept for the life of the builder, used to pick which voice-over timer
		/// state is played.
		/// </summary>
		private readonly Random _random;
		
		/// <summary>
		/// Set by BuildStartAnimation and cleared by the next BuildClickAnimation. The first click
		/// after a start therefore stops "sound_randomSet_0", and every later click stops
		/// "sound_randomSet_1". Restore never sets it, so a restored game always uses set 1.
		/// </summary>
		private bool _isStartVo = false;
		
		/// <summary>
		/// A single formatter instance renders every amount shown: bet, jackpot value, totals and
		/// the honeypot reward.
		/// </summary>
		private readonly IValueFormatter _simpleDigitRangeFormatter = new SimpleDigitRangeFormatter();

		public LaMuseumBonusActionBuilder()
		{
			_random = new Random();
		}

		/// <summary>
		/// Order matters here. Texts are filled in parallel first, so they are in place when the
		/// start popup opens. The popup then blocks until btn_start is clicked. After that the
		/// background sound starts, "main" is waited into "transition", and only then is a
		/// voice-over queued.
		/// </summary>
		public AbstractIntervalAction BuildStartAnimation(LaMuseumBonusStartModel dto, IActionFactoryContainer actionFactoryContainer)
		{
			_isStartVo = true;

			IAnimationBuilder builder = AnimationBuilder.CreateSeries(actionFactoryContainer);

			builder.Group.Parallel();
			SetTexts(dto, builder);
			builder.Group.End();

			ShowStartPopup(builder);

			builder.State.ChangeState("sound_bg", "play");
			builder.State.WaitState("main", "transition");

			PlayStartVoiceOvers(builder);

			return builder.Build();
		}

		/// <summary>
		/// Rebuilds the screen for a game already in progress. Picked items get back their
		/// multiplier text and dim state, the texts are refilled, and "main" is switched straight
		/// to "game" with no popup and no transition wait.
		/// </summary>
		public AbstractIntervalAction BuildRestoreAnimation(LaMuseumBonusStartModel dto, IActionFactoryContainer actionFactoryContainer)
		{
			IAnimationBuilder builder = AnimationBuilder.CreateSeries(actionFactoryContainer);

			builder.Group.Parallel();
			SetItemsProgress(dto, builder);
			SetTexts(dto, builder);
			builder.Group.End();

			builder.State.ChangeState("sound_bg", "play");
			builder.State.ChangeState("main", "game");

			PlayInGameVoiceOvers(builder);

			return builder.Build();
		}

		/// <summary>
		/// Waits on the chosen voice-over set in its "timer_" states and then returns it to
		/// "default", so the click is not played over a queued voice-over.
		/// </summary>
		public AbstractIntervalAction BuildClickAnimation(UserActionResult userChoice, IActionFactoryContainer actionFactoryContainer)
		{
			string soundId = _isStartVo ? "sound_randomSet_0" : "sound_randomSet_1";
			_isStartVo = false;

			return AnimationBuilder.CreateSeries(actionFactoryContainer)
				.Group.Series()
					.State.WaitActiveState(soundId, "timer_", true)
					.State.ChangeState(soundId, "default")
				.Group.End()
				.Build();
		}

		public AbstractIntervalAction BuildClickResponseAnimation(LaMuseumBonusClickModel dto, IActionFactoryContainer actionFactoryContainer)
		{
			IAnimationBuilder builder = AnimationBuilder.CreateSeries(actionFactoryContainer);
			// The picked item's FeatureId selects both the reward index and the animation branch.
			// FeatureId 0 is handled as the jackpot everywhere: it uses logo_jackpot and the
			// jackpot popup, and gets no multiplier text.
			int winFeatureId = dto.SelectedItem.FeatureId;
			
			ItemWinAnimation(dto, builder, winFeatureId);

			// Only the finishing click goes on to reveal the remaining items and the popup; any
			// other click just queues the next in-game voice-over.
			if (dto.State == MiniGameClickState.Finish)
			{
				builder.State.WaitState("txt_touch_anywhere", "dim");

				builder.Group.Parallel();
				// Every dimmed item gets its multiplier text and is waited into its dim state, all
				// inside one parallel group. For example, an item with Id 5 and FeatureId 2 goes
				// to state "dim_2" on "item_5".
				foreach (var item in dto.DimmedItems)
				{
					SetItemMultiplier(dto.CurrentRewards, builder, item);

					string dimStateId = string.Format("dim_{0}", item.FeatureId);
					builder.State.WaitState(string.Format("item_{0}", item.Id), dimStateId);
				}
				builder.Group.End();

				builder.General.Delay(300);

				FinalWinAnimation(dto, builder, winFeatureId);
				builder.General.Delay(1000);

				// Both the background sound and voice-over set 1 are reset before the popup opens.
				builder.State.ChangeState("sound_bg", "default");
				builder.State.ChangeState("sound_randomSet_1", "default");
				// The same CurrentRewards entry is used in two ways. The jackpot popup shows it as
				// an amount, while the normal popup uses it as a multiplier of the average bet.
				if (winFeatureId == 0)
				{
					ShowJackpotBonusEndPopup(dto, builder, dto.CurrentRewards[winFeatureId]);
				}
				else
				{
					ShowBonusEndPopup(dto, builder, dto.CurrentRewards[winFeatureId]);
				}
			}
			else
			{
				PlayInGameVoiceOvers(builder);
			}

			return builder.Build();
		}

		/// <summary>
		/// Only selected items are restored. Their dim state is set with ChangeState, which is not
		/// waited, unlike the dim_ states in the click response, which are waited.
		/// </summary>
		private static void SetItemsProgress(LaMuseumBonusStartModel dto, IAnimationBuilder builder)
		{
			foreach (var item in dto.FeatureItems)
			{
				if (item.Selected)
				{
					SetItemMultiplier(dto.CurrentRewards, builder, item);
					builder.State.ChangeState(
						string.Format("item_{0}", item.Id),
						string.Format("set_dim_{0}", item.FeatureId));
				}
			}
		}

		/// <summary>
		/// Index 0 is formatted as an amount, while indices 1 to 3 are the double's default string
		/// followed by "x"; for example 5 becomes "5x". CurrentRewards needs at least four entries.
		/// </summary>
		private void SetTexts(LaMuseumBonusStartModel dto, IAnimationBuilder builder)
		{
			builder.State
				.ChangeState("average_bet", "average_bet")
				.Text.ChangeText("txt_bet", _simpleDigitRangeFormatter.Format(dto.AverageBet))
				.Text.ChangeText("txt_multiplier_0", _simpleDigitRangeFormatter.Format(dto.CurrentRewards[0]))
				.Text.ChangeText(string.Format("set_txt_{0}", 1), dto.CurrentRewards[1] + "x")
				.Text.ChangeText(string.Format("set_txt_{0}", 2), dto.CurrentRewards[2] + "x")
				.Text.ChangeText(string.Format("set_txt_{0}", 3), dto.CurrentRewards[3] + "x");
		}

		/// <summary>
		/// Shows the popup, blocks until btn_start is clicked, then waits for the popup to return
		/// to "default".
		/// </summary>
		private static void ShowStartPopup(IAnimationBuilder builder)
		{
			builder.State.WaitState("start_popup", "show")
				.Button.WaitForClick("btn_start")
				.State.WaitState("start_popup", "default");
		}

		/// <summary>
		/// In one parallel group, every selected item of the winning feature plays "set_win_{id}".
		/// Alongside them, either the jackpot logo plays "win_all" or the feature's "txt_{id}"
		/// header plays "win".
		/// </summary>
		private static void FinalWinAnimation(LaMuseumBonusClickModel dto, IAnimationBuilder builder, int winFeatureId)
		{
			builder.Group.Parallel();
			foreach (var item in dto.FeatureItems)
			{
				if (item.Selected && item.FeatureId == winFeatureId)
				{
					builder.State.WaitState(string.Format("item_{0}", item.Id), 
						string.Format("set_win_{0}", winFeatureId));
				}
			}

			if (winFeatureId == 0)
			{
				builder.State.WaitState("logo_jackpot", "win_all");
			}
			else
			{
				builder.State.WaitState(string.Format("txt_{0}", winFeatureId), "win");
			}
			builder.Group.End();
		}

		/// <summary>
		/// Sets the picked item's multiplier, then opens a parallel group. That group holds the
		/// item's "set_{id}" reveal and a nested series that plays the feature header animation and
		/// resets it. Each End closes one group: first the series, then the parallel.
		/// </summary>
		private static void ItemWinAnimation(LaMuseumBonusClickModel dto, IAnimationBuilder builder, int winFeatureId)
		{
			SetItemMultiplier(dto.CurrentRewards, builder, dto.SelectedItem);

			builder.Group.Parallel();
			builder.State.WaitState(string.Format("item_{0}", dto.SelectedItem.Id), 
				string.Format("set_{0}", winFeatureId));

			builder.Group.Series();
			if (winFeatureId == 0)
			{
				builder.State.WaitState("logo_jackpot", "win");
				builder.State.ChangeState("logo_jackpot", "default");
			}
			else
			{
				builder.State.WaitState(string.Format("txt_{0}", winFeatureId), "anim");
				builder.State.ChangeState(string.Format("txt_{0}", winFeatureId), "default");
			}
			builder.Group.End();
			
			builder.Group.End();
		}

		/// <summary>
		/// Items with FeatureId 0 get no text. Any other item shows rewards[FeatureId] with "x", so
		/// FeatureId 3 with rewards[3] = 10 shows "10x".
		/// </summary>
		private static void SetItemMultiplier(double[] rewards, IAnimationBuilder builder, LaMuseumFeatureItem item)
		{
			if (item.FeatureId != 0)
			{
				builder.Text.ChangeText(string.Format("item_{0}", item.Id), 
					rewards[item.FeatureId] + "x");
			}
		}

		/// <summary>
		/// The win event with WinData is dispatched after btn_backToGame_JP is clicked and before
		/// the popup is hidden.
		/// </summary>
		private void ShowJackpotBonusEndPopup(LaMuseumBonusClickModel dto, IAnimationBuilder builder, double jackpotReward)
		{
			builder.Text.ChangeText("jackpot_txt_totalWin", _simpleDigitRangeFormatter.Format(jackpotReward))
				.Text.ChangeText("added_multiplier_JP", _simpleDigitRangeFormatter.Format(dto.HoneypotReward))
				.State.WaitState("jackpot_popup", "show")
				.Button.WaitForClick("btn_backToGame_JP")
				.Event.DispatchEvent("BonusGameFinishedWithPrize", dto.WinData)
				.State.WaitState("jackpot_popup", "default");
		}

		/// <summary>
		/// The total is the average bet times the multiplier; for example a bet of 2 and a
		/// multiplier of 5 gives 10 and the formula "2 x 5 = 10". The numbers are rendered by the
		/// formatter.
		/// </summary>
		private void ShowBonusEndPopup(LaMuseumBonusClickModel dto, IAnimationBuilder builder, double multiplier)
		{
			var totalWin = dto.AverageBet * multiplier;
			builder.Text.ChangeText("txt_totalWin", _simpleDigitRangeFormatter.Format(totalWin))
				.Text.ChangeText("formula_txt", string.Format("{0} x {1} = {2}", _simpleDigitRangeFormatter.Format(dto.AverageBet),
					_simpleDigitRangeFormatter.Format(multiplier), _simpleDigitRangeFormatter.Format(totalWin)))
				.Text.ChangeText("end_popup_additional_JP", _simpleDigitRangeFormatter.Format(dto.HoneypotReward))
				.State.WaitState("end_popup", "show")
				.Button.WaitForClick("btn_backToGame")
				.Event.DispatchEvent("BonusGameFinishedWithPrize", dto.WinData)
				.State.WaitState("end_popup", "default");
		}

		/// <summary>
		/// Random.Next(1, 8) excludes its upper bound, so the start voice-over is "timer_1" through
		/// "timer_7"; the in-game version below picks "timer_1" through "timer_9".
		/// </summary>
		private void PlayStartVoiceOvers(IAnimationBuilder builder)
		{
			string timerState = string.Format("timer_{0}",
				_random.Next(1, 8));

			builder.General.Delay(100)
				.State.ChangeState("sound_randomSet_0", timerState);
		}

		private void PlayInGameVoiceOvers(IAnimationBuilder builder)
		{
			string timerState = string.Format("timer_{0}",
					_random.Next(1, 10));

			builder.General.Delay(100)
				.State.ChangeState("sound_randomSet_1", timerState);
		}
	}
}
