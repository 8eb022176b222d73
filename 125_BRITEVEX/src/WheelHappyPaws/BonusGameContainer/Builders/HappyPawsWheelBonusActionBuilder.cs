/*
 * Builds the animation sequences of the Happy Paws wheel bonus. Start and restore share a preview
 * that writes point values on the ordinary sectors and then waits for the main transition. A click
 * hides item_0 and starts the spin with its sound in parallel. The click response stops the wheel
 * on the won sector, hides all the other sectors at once and plays the win-all or the ordinary
 * prize sounds. It then waits for the win state and for the main scene to hide, and dispatches
 * SecondCurrencyUpdated.
 */
using System.Linq;
using SF.Common.Extensions;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Contracts.Builders;
using BRITEVEX.AnimationBuilder.Implementation.Builders;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Dto;
using BRITEVEX.WheelHappyPaws.BonusGameContainer.Model;
using Monosyne.Actions.Interval;

namespace BRITEVEX.WheelHappyPaws.BonusGameContainer.Builders
{
	using AnimationBuilder = BRITEVEX.AnimationBuilder.Implementation.Builders.AnimationBuilder;

	public class HappyPawsWheelBonusActionBuilder : IMinigameActionBuilder<HappyPawsWheelBonusStartModel, HappyPawsWheelBonusClickModel>
	{
		private const int ANIM_DELAY = 3000;

		/// <summary>
		/// Sector ids 0 to 6 are assumed when hiding the losing sectors.
		/// </summary>
		private const int SECTOR_COUNT = 7;

		public AbstractIntervalAction BuildStartAnimation(HappyPawsWheelBonusStartModel dto, IActionFactoryContainer actionFactoryContainer)
		{
			return ShowGamePreview(dto, actionFactoryContainer);
		}

		public AbstractIntervalAction BuildRestoreAnimation(HappyPawsWheelBonusStartModel dto, IActionFactoryContainer actionFactoryContainer)
		{
			return ShowGamePreview(dto, actionFactoryContainer);
		}

		public AbstractIntervalAction BuildClickAnimation(UserActionResult userChoice, IActionFactoryContainer actionFactoryContainer)
		{
			return AnimationBuilder.CreateParallel(actionFactoryContainer).State.ChangeState("item_0", "hide", false).State.ChangeState("sound_wheel_spin", "play", false).Wheel.Start("wheel_fun").Build();
		}

		public AbstractIntervalAction BuildClickResponseAnimation(HappyPawsWheelBonusClickModel dto, IActionFactoryContainer actionFactoryContainer)
		{
			IAnimationBuilder animationBuilder = AnimationBuilder.CreateSeries(actionFactoryContainer);
			// Stops on the sector id from the click model and silences the spin loop by resetting
			// its state.
			animationBuilder.Wheel.Stop("wheel_fun", dto.BonusSectorInfo.SectorId).Sound.PlaySound("sound_wheel_stop", false).State.ChangeState("sound_wheel_spin", "default", false);
			AddDisableNonWinSectors(animationBuilder, dto);
			if (dto.BonusSectorInfo.IsWinAllSector)
			{
				animationBuilder.Sound.PlaySound("sound_reveal_win_all", false).Sound.PlaySound("vo_win_all", false);
			}
			else
			{
				animationBuilder.Sound.PlaySound("sound_reveal_prize", false).Sound.PlaySound("vo_another_sector", false);
			}
			animationBuilder.State.WaitState("win_sector", "win");
			// The fixed 3000 pause runs after the win state and before the main scene is hidden.
			animationBuilder.General.Delay(ANIM_DELAY).State.WaitState("main", "hide");
			animationBuilder.Event.DispatchEvent("SecondCurrencyUpdated", null);
			return animationBuilder.Build();
		}

		private static void AddDisableNonWinSectors(IAnimationBuilder animationBuilder, HappyPawsWheelBonusClickModel dto)
		{
			// Grouped in parallel so all losing sectors hide together; with SectorId 2, sectors 0,
			// 1 and 3 to 6 are hidden.
			animationBuilder.Group.Parallel(ParallelType.All);
			for (int i = 0; i < SECTOR_COUNT; i++)
			{
				if (i != dto.BonusSectorInfo.SectorId)
				{
					animationBuilder.State.ChangeState(string.Format("sector_{0}", i), "hide", false);
				}
			}
			animationBuilder.Group.End();
		}

		private static AbstractIntervalAction ShowGamePreview(HappyPawsWheelBonusStartModel dto, IActionFactoryContainer actionFactoryContainer)
		{
			IAnimationBuilder animationBuilder = AnimationBuilder.CreateSeries(actionFactoryContainer);
			foreach (HappyPawsWheelBonusSectorInfo item in dto.Sectors)
			{
				string arg = string.Format("funPoint_{0}", item.SectorId);
				// Win-all sectors get no text change; the others show Value through ToString.
				if (!item.IsWinAllSector)
				{
					animationBuilder.Text.ChangeText(arg, item.Value.ToString());
				}
			}
			animationBuilder.State.WaitState("main", "transition");
			return animationBuilder.Build();
		}
	}
}
