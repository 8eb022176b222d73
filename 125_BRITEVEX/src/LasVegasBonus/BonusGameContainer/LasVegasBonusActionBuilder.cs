/*
 * Turns Las Vegas bonus models into animation sequences through a fluent builder: a start
 * sequence, a restore sequence, click-response sequences and a sequence for a click made during
 * animation. The start and restore builds set the shared _bonusGamePopupInfo field, which
 * BuildClickAnimation later sends with the help-popup event, so one of them has to run first for
 * that field to be filled. A click response with AvailableFeatures runs a preview and shuffle of
 * every case. Otherwise the selected item is revealed, and on a WIN state the other items dim, the
 * winning set animates and an end popup opens. Each Parallel or Series group opened here is closed
 * by a matching Group.End.
 */
using System;
using System.Linq;
using Monosyne.Actions.Interval;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Contracts.Builders;
using BRITEVEX.AnimationBuilder.Implementation.Builders;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.BonusGame.Common.Popups;
using BRITEVEX.BonusGame.Controller;
using BRITEVEX.LasVegasBonus.BonusGameContainer.Models;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Dto;
using BRITEVEX.TextValueFormatter.Contracts;
using BRITEVEX.TextValueFormatter.Implementation;

namespace BRITEVEX.LasVegasBonus.BonusGameContainer
{
	using AnimationBuilder = BRITEVEX.AnimationBuilder.Implementation.Builders.AnimationBuilder;

	public class LasVegasBonusActionBuilder : IMinigameActionBuilder<LasVegasBonusStartModel, LasVegasBonusClickModel>
	{
		/// <summary>
		/// One formatter instance is shared by every text it formats here: bets, jackpot values,
		/// totals and the honeypot reward.
		/// </summary>
		private readonly IValueFormatter _simpleDigitRangeFormatter = new SimpleDigitRangeFormatter();

		/// <summary>
		/// Null until BuildStartAnimation or BuildRestoreAnimation runs; each of them replaces it
		/// with a value built from the current start model.
		/// </summary>
		private BonusGamePopupInfo _bonusGamePopupInfo;

		public AbstractIntervalAction BuildStartAnimation(LasVegasBonusStartModel dto,
			IActionFactoryContainer actionFactoryContainer)
		{
			// The MFE flag picks the help-page id, and both ids match the popup providers
			// registered in LasVegasBonusModule.
			_bonusGamePopupInfo =
				new BonusGamePopupInfo(dto.IsMfe ? "las_vegas_help_page_mfe" : "las_vegas_help_page",
					dto.Type);

			var serialBuilder = AnimationBuilder.CreateSeries(actionFactoryContainer);

			// The more-info button is disabled in the same parallel group that fills the texts,
			// and it goes back to "up" only at the end of StartPreview or after a help popup
			// closes.
			serialBuilder.Group.Parallel()
				.State.ChangeState("btn_moreInfo", "disable", false);

			SetTexts(dto, serialBuilder);

			serialBuilder
				.Group.End();

			// The popup opens after the texts group ends, and the two waits below run only after
			// btn_start has been clicked.
			ShowStartPopup(serialBuilder, dto.IsMfe);

			serialBuilder
				.State.WaitState("sound_bg", "play")
				.State.WaitState("main", "transition");

			return serialBuilder.Build();
		}

		private void SetTexts(LasVegasBonusStartModel dto, IAnimationBuilder builder)
		{
			// CurrentRewards must hold at least four entries, because indices 0 to 3 are read.
			// Index 0 is the jackpot value; in MFE it is scaled by the bet, so a reward of 50 with
			// a bet of 200 shows 10000, while outside MFE it shows 50. Indices 1 to 3 show as "x"
			// plus the value, for example "x5", and $"txt_{1}/set_txt_{1}" is simply
			// "txt_1/set_txt_1".
			builder.State.ChangeState("average_bet", dto.IsMfe ? "bet" : "average_bet", false)
				.Text.ChangeText("txt_bet", _simpleDigitRangeFormatter.Format(dto.AverageBet))
				.Text.ChangeText("txt_multiplier_0",
					_simpleDigitRangeFormatter.Format(dto.IsMfe ? dto.CurrentRewards[0] * dto.AverageBet : dto.CurrentRewards[0]))
				.Text.ChangeText($"txt_{1}/set_txt_{1}", "x" + dto.CurrentRewards[1])
				.Text.ChangeText($"txt_{2}/set_txt_{2}", "x" + dto.CurrentRewards[2])
				.Text.ChangeText($"txt_{3}/set_txt_{3}", "x" + dto.CurrentRewards[3]);
		}

		/// <summary>
		/// The steps run in series: choose the bonus_games state, add the MFE variant if needed,
		/// show the popup, wait for btn_start, hide it, then start the background sound that
		/// BuildStartAnimation then waits on.
		/// </summary>
		private static void ShowStartPopup(IAnimationBuilder builder, bool isMfe)
		{
			builder
				.Group.Series()
				.State.ChangeState("bonus_games", "lasVegas", false);

			if (isMfe)
			{
				builder.State.ChangeState("bonus_mfe", "bonus_mania", false);
			}

			builder
				.State.WaitState("start_popup", "show")
				.Button.WaitForClick("btn_start")
				.State.WaitState("start_popup", "hide")
				.State.ChangeState("sound_bg", "play", false)
				.Group.End();
		}

		/// <summary>
		/// The preview and the shuffle run one after the other, and only then is the more-info
		/// button enabled again.
		/// </summary>
		private static void StartPreview(IAnimationBuilder builder, LasVegasBonusClickModel dto)
		{
			builder.Group.Series();
			CasePreview(builder, dto);
			CaseShuffle(builder, dto);
			builder.State.ChangeState("btn_moreInfo", "up", false);
			builder.Group.End();
		}

		private static void CasePreview(IAnimationBuilder builder, LasVegasBonusClickModel dto)
		{
			builder.Group.Parallel();

			// The loop index i is the item's position, so item_{i} names a slot, while featureId
			// picks both the preview state and the reward.
			for (var i = 0; i < dto.AvailableFeatures.Length; i++)
			{
				var featureId = dto.AvailableFeatures[i];
				var stateName = $"preview_{featureId}";

				// Feature 0 is the jackpot and gets no multiplier text; other features show, for
				// example, "x10" when CurrentRewards[2] is 10 and featureId is 2.
				if (featureId != 0)
				{
					builder.Text.ChangeText($"item_{i}", "x" + dto.CurrentRewards[featureId]);
				}

				// Within one item, "up" and the preview state play in order, while all items run
				// alongside each other in the outer parallel group.
				builder.Group.Series()
					.State.WaitState($"item_{i}", "up")
					.State.WaitState($"item_{i}", stateName)
					.Group.End();
			}

			builder.State.ChangeState("all_suitcases_open_sound", "play", false);

			builder.Group.End();
		}

		/// <summary>
		/// Two parallel phases run in order: case_anim plays "anim" while every item is disabled,
		/// then every item returns to "up" while case_anim waits back to "default".
		/// </summary>
		private static void CaseShuffle(IAnimationBuilder builder, LasVegasBonusClickModel dto)
		{
			builder.Group.Parallel().State.WaitState("case_anim", "anim");

			for (var i = 0; i < dto.AvailableFeatures.Length; i++)
			{
				builder.State.ChangeState($"item_{i}", "disabled", false);
			}

			builder.Group.End();

			builder.Group.Parallel();

			for (var i = 0; i < dto.AvailableFeatures.Length; i++)
			{
				builder.State.ChangeState($"item_{i}", "up", false);
			}

			builder.State.WaitState("case_anim", "default");

			builder.Group.End();
		}

		public AbstractIntervalAction BuildClickResponseAnimation(LasVegasBonusClickModel dto,
			IActionFactoryContainer actionFactoryContainer)
		{
			var builder = AnimationBuilder.CreateSeries(actionFactoryContainer);

			// A non-null AvailableFeatures marks a preview response, and this path returns before
			// SelectedItem is read.
			if (dto.AvailableFeatures is not null)
			{
				StartPreview(builder, dto);
				return builder.Build();
			}

			// On this path SelectedItem must be set, because its FeatureId picks every later state
			// and reward.
			var winFeatureId = dto.SelectedItem.FeatureId;

			ItemWinAnimation(dto, builder, winFeatureId);

			// States other than WIN only play the reveal of the picked item.
			if (dto.State == MiniGameClickState.WIN)
			{
				builder.Group.Parallel();

				// The filter keeps every item except the selected items of the winning feature,
				// which FinalWinAnimation animates instead. With winFeatureId 2, a selected item
				// of feature 3 waits on "dim_3_static" and an unselected item of feature 2 waits
				// on "dim_2".
				foreach (var featureItem in dto.FeatureItems.Where(x => x.FeatureId != winFeatureId || !x.Selected))
				{
					SetItemMultiplier(dto.CurrentRewards, builder, featureItem);
					var stateName = $"dim_{featureItem.FeatureId}" + (featureItem.Selected ? "_static" : "");
					builder.State.WaitState($"item_{featureItem.Id}", stateName);
				}

				builder.Group.End();

				builder.General.Delay(300);

				FinalWinAnimation(dto, builder, winFeatureId);

				builder
					.General.Delay(500)
					.State.ChangeState("sound_bg", "default", false);

				// A jackpot reports WinData.WinAmount as its reward, while any other feature
				// passes its multiplier, which ShowBonusEndPopup multiplies by AverageBet.
				if (winFeatureId == 0)
				{
					ShowJackpotBonusEndPopup(dto, builder, dto.WinData.WinAmount);
				}
				else
				{
					ShowBonusEndPopup(dto, builder, dto.CurrentRewards[winFeatureId]);
				}
			}

			return builder.Build();
		}

		/// <summary>
		/// In one parallel group, the selected items of the winning feature switch to set_win_{id}
		/// while the win sound and the matching text animation play. Only the jackpot text is reset
		/// to "default" afterwards.
		/// </summary>
		private static void FinalWinAnimation(LasVegasBonusClickModel dto, IAnimationBuilder builder, int winFeatureId)
		{
			builder.Group.Parallel();
			foreach (var featureItem in dto.FeatureItems.Where(featureItem =>
				featureItem.Selected && featureItem.FeatureId == winFeatureId))
			{
				builder.State.WaitState($"item_{featureItem.Id}", $"set_win_{winFeatureId}");
			}

			if (winFeatureId == 0)
			{
				builder.State.ChangeState("player_matches_3_jackpots_sound", "play", false);
				builder.State.WaitState("txt_multiplier_anim", "win");
				builder.State.ChangeState("txt_multiplier_anim", "default", false);
			}
			else
			{
				builder.State.ChangeState("player_matches_3_prizes_sound", "play", false);
				builder.State.WaitState($"txt_{winFeatureId}", "win");
			}

			builder.Group.End();
		}

		/// <summary>
		/// The label is set before the reveal starts. The item's set_{id} state then runs beside a
		/// series that highlights the matching reward text and resets it, and the End().End()
		/// closes the inner series and then the outer parallel group.
		/// </summary>
		private static void ItemWinAnimation(LasVegasBonusClickModel dto, IAnimationBuilder builder, int winFeatureId)
		{
			SetItemMultiplier(dto.CurrentRewards, builder, dto.SelectedItem);

			builder.Group.Parallel().State.WaitState($"item_{dto.SelectedItem.Id}", $"set_{winFeatureId}");

			builder.Group.Series();

			if (winFeatureId == 0)
			{
				builder.State.WaitState("txt_multiplier_anim", "anim");
				builder.State.ChangeState("txt_multiplier_anim", "default", false);
			}
			else
			{
				builder.State.WaitState($"txt_{winFeatureId}", "win");
				builder.State.ChangeState($"txt_{winFeatureId}", "default", false);
			}

			builder.Group.End().Group.End();
		}

		/// <summary>
		/// Feature 0 gets no label. Other features get "x" plus the double's default string form,
		/// so a reward of 2.5 shows as "x2.5", with the decimal separator set by the current
		/// culture.
		/// </summary>
		private static void SetItemMultiplier(double[] rewards, IAnimationBuilder builder,
			LasVegasBonusFeatureItem item)
		{
			if (item.FeatureId != 0)
			{
				builder.Text.ChangeText($"item_{item.Id}", "x" + rewards[item.FeatureId]);
			}
		}

		/// <summary>
		/// Rebuilds a game in progress without the start popup: picked items are restored and the
		/// texts are set in parallel, then "main" jumps straight to "game" with no transition wait.
		/// </summary>
		public AbstractIntervalAction BuildRestoreAnimation(LasVegasBonusStartModel dto,
			IActionFactoryContainer actionFactoryContainer)
		{
			_bonusGamePopupInfo =
				new BonusGamePopupInfo(dto.IsMfe ? "las_vegas_help_page_mfe" : "las_vegas_help_page",
					dto.Type);

			var serialBuilder = AnimationBuilder.CreateSeries(actionFactoryContainer);

			serialBuilder.Group.Parallel();
			SetItemsProgress(dto, serialBuilder);
			SetTexts(dto, serialBuilder);
			serialBuilder.Group.End();

			serialBuilder
				.State.ChangeState("sound_bg", "play", false)
				.State.ChangeState("main", "game", false);

			return serialBuilder.Build();
		}

		/// <summary>
		/// Only selected items change; each one gets its label and the dimmed set_dim_{FeatureId}
		/// state, and unselected items keep their default state.
		/// </summary>
		private static void SetItemsProgress(LasVegasBonusStartModel dto, IAnimationBuilder builder)
		{
			foreach (var item in dto.FeatureItems)
			{
				if (item.Selected)
				{
					SetItemMultiplier(dto.CurrentRewards, builder, item);

					builder.State.ChangeState($"item_{item.Id}", $"set_dim_{item.FeatureId}", false);
				}
			}
		}

		public AbstractIntervalAction BuildClickAnimation(UserActionResult userChoice,
			IActionFactoryContainer actionFactoryContainer)
		{
			var serialBuilder = AnimationBuilder.CreateSeries(actionFactoryContainer);

			//User action during animation
			if (userChoice.UserActionType == UserActionType.ANIMATION_ACTION && userChoice.UserChoose == 0)
			{
				serialBuilder
					.State.ChangeState("btn_moreInfo", "disable");

				// The event carries the popup info from the most recent start or restore build,
				// and the button returns to "up" only after the event's wait ends.
				serialBuilder.Event.DispatchAndWaitEvent("ShowBonusGamePopup", _bonusGamePopupInfo)
					.State.ChangeState("btn_moreInfo", "up");
			}

			return serialBuilder.Build();
		}

		/// <summary>
		/// The jackpot amount and the honeypot reward are written before the popup shows. After
		/// btn_backToGame_JP is clicked, the unchanged WinData is dispatched and the popup hides.
		/// </summary>
		private void ShowJackpotBonusEndPopup(LasVegasBonusClickModel dto, IAnimationBuilder builder,
			double jackpotReward)
		{
			if (dto.IsMfe)
			{
				builder
					.State.ChangeState("mfe_btn_jackpot", "mfe", false)
					.State.ChangeState("bonus_mfe_jackpot", "bonus_mania", false);
			}

			builder
				.Text.ChangeText("jackpot_txt_totalWin", _simpleDigitRangeFormatter.Format(jackpotReward))
				.Text.ChangeText("added_multiplier", _simpleDigitRangeFormatter.Format(dto.HoneypotReward))
				.State.WaitState("end_shadow", "show")
				.State.WaitState("end_popup_las_vegas_JP", "show")
				.Button.WaitForClick("btn_backToGame_JP")
				.Event.DispatchEvent("BonusGameFinishedWithPrize", dto.WinData)
				.State.WaitState("end_popup_las_vegas_JP", "hide");
			// Outside MFE a second "win" phase follows, which waits for another click on the same
			// button.
			if (!dto.IsMfe)
			{
				builder.State.ChangeState("end_popup_las_vegas_JP", "win", false)
					.Button.WaitForClick("btn_backToGame_JP")
					.State.ChangeState("end_popup_las_vegas_JP", "win_hide", false);
			}
		}

		/// <summary>
		/// The total is AverageBet times multiplier: a bet of 200 and a multiplier of 5 give 1000,
		/// shown in the formula text as bet x multiplier = total. The dispatched win data carries
		/// this computed total, not WinData's own amount.
		/// </summary>
		private void ShowBonusEndPopup(LasVegasBonusClickModel dto, IAnimationBuilder builder, double multiplier)
		{
			var totalWinValue = dto.AverageBet * multiplier;

			var staticFormatter = new StaticFormatterShort("#,0");

			if (dto.IsMfe)
			{
				builder.State.ChangeState("mfe_btn", "mfe", false);
			}

			builder
				.State.ChangeState("total_prize", dto.IsMfe ? "bet" : "average_bet",false)
				.Text.ChangeText("txt_totalWin", _simpleDigitRangeFormatter.Format(totalWinValue))
				.Text.ChangeText("formula_txt",
					$"{staticFormatter.Format(dto.AverageBet)} x {_simpleDigitRangeFormatter.Format(multiplier)} = {staticFormatter.Format(totalWinValue)}")
				.Text.ChangeText("added_multiplier_JP", _simpleDigitRangeFormatter.Format(dto.HoneypotReward))
				.State.WaitState("end_shadow", "show")
				.State.WaitState("end_popup_las_vegas", dto.IsMfe ? "show_mfe" : "show")
				.Button.WaitForClick("btn_backToGame")
				.Event.DispatchEvent("BonusGameFinishedWithPrize",
					new BonusGameWinDataDto(dto.WinData.BonusGameInfo, totalWinValue))
				.State.WaitState("end_popup_las_vegas", "hide");
		}
	}
}
