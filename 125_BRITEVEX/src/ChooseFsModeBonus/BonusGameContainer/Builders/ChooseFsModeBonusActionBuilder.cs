/*
 * Builds the animations for the free-spin mode choice bonus. Start and restore show the same
 * preview: the background sound plays, the game intro state is awaited, then every option's
 * free-spin count is written in parallel. A click presses the chosen item and plays its sound at
 * once. The server response hides every unchosen item, dispatches the granted free spins, waits
 * and stops the background sound.
 */
namespace BRITEVEX.ChooseFsModeBonus.BonusGameContainer.Builders
{
	using AnimationBuilder = BRITEVEX.AnimationBuilder.Implementation.Builders.AnimationBuilder;

	using AnimationBuilder.Contracts.ActionFactories;
	using AnimationBuilder.Contracts.Builders;
	using AnimationBuilder.Implementation.Builders;
	using Models;
	using Monosyne.Actions.Interval;
	using MinigameCore.Contracts;
	using MinigameCore.Dto;

	public class ChooseFsModeBonusActionBuilder : IMinigameActionBuilder<ChooseFsModeBonusStartModel, ChooseFsModeBonusClickModel>
	{
		public AbstractIntervalAction BuildStartAnimation(ChooseFsModeBonusStartModel dto, IActionFactoryContainer actionFactoryContainer)
		{
			return ShowGamePreview(dto, actionFactoryContainer);
		}

		public AbstractIntervalAction BuildRestoreAnimation(ChooseFsModeBonusStartModel dto, IActionFactoryContainer actionFactoryContainer)
		{
			return ShowGamePreview(dto, actionFactoryContainer);
		}

		public virtual AbstractIntervalAction BuildClickAnimation(UserActionResult userChoice, IActionFactoryContainer actionFactoryContainer)
		{
			return
				AnimationBuilder.CreateParallel(actionFactoryContainer)
					.State.ChangeState($"item_{userChoice.UserChoose}", "down")
					.Sound.PlaySound($"sound_click_{userChoice.UserChoose}")
					.Build();
		}

		public virtual AbstractIntervalAction BuildClickResponseAnimation(ChooseFsModeBonusClickModel dto, IActionFactoryContainer actionFactoryContainer)
		{
			var animBuilder = AnimationBuilder.CreateSeries(actionFactoryContainer);

			for (var j = 0; j < dto.ItemsCount; ++j)
			{
				if (j != dto.SelectedItemIndex)
				{
					// With ItemsCount 3 and SelectedItemIndex 1, item_0 and item_2 are hidden and
					// item_1 stays.
					animBuilder.State.ChangeState("item_" + j, "hide");
				}
			}

			animBuilder.Event.DispatchEvent("BonusGameFreeSpinsGiven", dto.FreeSpinsRewardDataDto);
			animBuilder.General.Delay(2000);
			animBuilder.Sound.StopSound("sound_bg");

			return animBuilder.Build();
		}

		protected virtual AbstractIntervalAction ShowGamePreview(ChooseFsModeBonusStartModel dto, IActionFactoryContainer actionFactoryContainer)
		{
			var animBuilder = AnimationBuilder.CreateSeries(actionFactoryContainer);

			animBuilder.Sound.PlaySound("sound_bg");
			animBuilder.State.WaitState("game", "intro");

			// The text changes between Parallel and End form one group in the series, which starts
			// after the intro wait.
			animBuilder.Group.Parallel(ParallelType.ToEnd);

			for (var j = 0; j < dto.FreeSpinsCountData.Count; ++j)
			{
				animBuilder.Text.ChangeText("fs_count_" + j, dto.FreeSpinsCountData[j].ToString());
			}

			animBuilder.Group.End();

			return animBuilder.Build();
		}
	}
}
