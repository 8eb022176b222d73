/*
 * Builds the animation sequences of the Grizzly King wheel bonus from its start and click models.
 * Start and restore share one preview that writes each sector's label and the current prize,
 * switches the background for the skin and waits for the wheel scene to show. A click starts the
 * spin in parallel with its sound and with disabling the spin button. The click response then runs
 * in series: it stops the wheel on the won sector and waits for that segment's win state. Only
 * multiplier sectors count up the prize and go through the finish popup before the scene hides.
 */
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Contracts.Builders;
using BRITEVEX.AnimationBuilder.Implementation.Builders;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Dto;
using BRITEVEX.TextValueFormatter.Contracts;
using BRITEVEX.TextValueFormatter.Implementation;
using BRITEVEX.WheelGrizzlyKing.BonusGameContainer.Models;
using Monosyne.Actions.Interval;

namespace BRITEVEX.WheelGrizzlyKing.BonusGameContainer.Builders
{
	using AnimationBuilder = BRITEVEX.AnimationBuilder.Implementation.Builders.AnimationBuilder;

	public class GrizzlyKingWheelBonusActionBuilder : IMinigameActionBuilder<GrizzlyKingWheelStartModel, GrizzlyKingWheelClickModel>
	{
		private readonly IValueFormatter _simpleDigitRangeFormatter = new SimpleDigitRangeFormatter();
		/// <summary>
		/// Index into BackgrounIds for the background switch and for the segment win state, so it
		/// must lie in 0 to 3.
		/// </summary>
		private readonly int _skinId;

		public GrizzlyKingWheelBonusActionBuilder(int skinId)
		{
			_skinId = skinId;
		}

		public AbstractIntervalAction BuildStartAnimation(GrizzlyKingWheelStartModel dto, IActionFactoryContainer actionFactoryContainer)
		{
			return BuildPreviewAnimation(dto, actionFactoryContainer);
		}

		public AbstractIntervalAction BuildRestoreAnimation(GrizzlyKingWheelStartModel dto, IActionFactoryContainer actionFactoryContainer)
		{
			return BuildPreviewAnimation(dto, actionFactoryContainer);
		}

		public AbstractIntervalAction BuildClickAnimation(UserActionResult userChoice, IActionFactoryContainer actionFactoryContainer)
		{
			return AnimationBuilder.CreateParallel(actionFactoryContainer).State.ChangeState("scene_wheel", "anim", false).State.ChangeState("sound_wheel", "play", false).State.ChangeState("spin_btn_0", "dis", false).Wheel.Start("wheel").Build();
		}

		public AbstractIntervalAction BuildClickResponseAnimation(GrizzlyKingWheelClickModel dto, IActionFactoryContainer actionFactoryContainer)
		{
			IAnimationBuilder animationBuilder = AnimationBuilder.CreateSeries(actionFactoryContainer);
			// The win state name comes from the skin: with SectorId 3 and skin 1 it waits for
			// segment_3 to reach blue_win.
			animationBuilder.Wheel.Stop("wheel", dto.SectorId).State.ChangeState("sound_wheel", "default", false).State.ChangeState("voiceover", "play", false).State.WaitState(string.Format("segment_{0}", dto.SectorId), string.Format("{0}_win", GrizzlyKingWheelBonusConstants.BackgrounIds[_skinId]));
			if (dto.SectorType == GrizzlyKingSectorType.Multiplier)
			{
				// Counts prize_txt up from InitialWin to the final WinAmount, pauses, sets
				// win_txt, then blocks on the collect button, so the finish events are dispatched
				// only after the player collects.
				animationBuilder.State.ChangeState("sound_prize", "play", false).Text.AnimateTextProgress("prize_txt", dto.InitialWin, dto.BonusWinData.WinAmount, 2000, _simpleDigitRangeFormatter).General.Delay(3500).Text.ChangeText("win_txt", _simpleDigitRangeFormatter.Format(dto.BonusWinData.WinAmount))
					.State.WaitState("finish_popup", "show").Button.WaitForClick("collect_btn")
					.Event.DispatchEvent("BonusGameFinishedWithPrize", dto.BonusWinData)
					.Event.DispatchEvent("CancelShowMapAfterBonusGame", null)
					.State.ChangeState("finish_popup", "default", false);
			}
			else
			{
				// Other sector types get only a pause, with no popup and no events.
				animationBuilder.General.Delay(2000);
			}
			animationBuilder.State.WaitState("scene_wheel", "hide");
			return animationBuilder.Build();
		}

		private AbstractIntervalAction BuildPreviewAnimation(GrizzlyKingWheelStartModel dto, IActionFactoryContainer actionFactoryContainer)
		{
			IAnimationBuilder animationBuilder = AnimationBuilder.CreateSeries(actionFactoryContainer);
			foreach (GrizzlyKingWheelSectorInfo item in dto.WheelSectorsInfo)
			{
				string arg = ((item.SectorType == GrizzlyKingSectorType.Multiplier) ? "txt_collect_{0}" : "txt_repeat_win_{0}");
				animationBuilder.Text.ChangeText(string.Format(arg, item.SectorId), 'x' + _simpleDigitRangeFormatter.Format(item.Value));
			}
			animationBuilder.Text.ChangeText("prize_txt", _simpleDigitRangeFormatter.Format(dto.InitialWin));
			animationBuilder.State.ChangeState("bg_switch", GrizzlyKingWheelBonusConstants.BackgrounIds[_skinId], false);
			animationBuilder.State.WaitState("scene_wheel", "show");
			return animationBuilder.Build();
		}
	}
}
