/*
 * Builds the animation sequences for the choose-feature bonus. The start sequence shows the start
 * popup, waits for its close button, starts the background sound and settles the game state. The
 * click-response sequence fills the chosen item's texts and plays its reward state. Each method
 * creates a series builder from the given action factory container, queues steps in order and
 * returns the built action; restore and click return empty actions.
 */
namespace BRITEVEX.ChooseFeatureBonus.BonusGameContainer
{
	using AnimationBuilder.Contracts.ActionFactories;
	using AnimationBuilder.Implementation.Builders;
	using Models;
	using Monosyne.Actions.Interval;
	using MinigameCore.Contracts;
	using MinigameCore.Dto;

	public class ChooseFeatureBonusActionBuilder : IMinigameActionBuilder<ChooseFeatureBonusStartModel, ChooseFeatureBonusClickModel>
	{
		public AbstractIntervalAction BuildStartAnimation(ChooseFeatureBonusStartModel dto, IActionFactoryContainer actionFactoryContainer)
		{
			var animBuilder = AnimationBuilder.CreateSeries(actionFactoryContainer);

			// Steps run in series, so the background sound and the game state start only after the
			// popup is back in its default state following the click.
			animBuilder
				.State.ChangeState("start_popup", "show")
				.Button.WaitForClick("btn_close")
				.State.WaitState("start_popup", "default")
				.State.ChangeState("bg_sound", "play")
				.State.WaitState("game", "show")
				.State.ChangeState("game", "static")
				.Sound.PlaySound("vo_make_a_choice");

			return animBuilder.Build();
		}

		public AbstractIntervalAction BuildRestoreAnimation(ChooseFeatureBonusStartModel dto, IActionFactoryContainer actionFactoryContainer)
		{
			return new EmptyIntervalAction();
		}

		public AbstractIntervalAction BuildClickAnimation(UserActionResult userChoice, IActionFactoryContainer actionFactoryContainer)
		{
			return new EmptyIntervalAction();
		}

		public AbstractIntervalAction BuildClickResponseAnimation(ChooseFeatureBonusClickModel dto, IActionFactoryContainer actionFactoryContainer)
		{
			var animBuilder = AnimationBuilder.CreateSeries(actionFactoryContainer);

			var itemName = string.Format("item_{0}", dto.SelectedItemIndex);
			// The other item is item_0 when index 1 was chosen and item_1 for any other index, so
			// index 0 gives item_1.
			var secondItemName = string.Format("item_{0}",
				dto.SelectedItemIndex == 1 ? 0 : 1);
			var txtFreeSpinsItemName = string.Format("txt_freeSpins_{0}",
				dto.SelectedItemIndex);
			var txtWildItemName = string.Format("txt_wild_{0}", dto.SelectedItemIndex);

			if (dto.FeatureType == "FREE_SPINS")
			{
				animBuilder.State.WaitState(secondItemName, "default");
				animBuilder.Text.ChangeText(txtFreeSpinsItemName, dto.FreeSpinsRewardDataDto.FreeSpins.ToString());
				// The lookup throws KeyNotFoundException for a free-spin mode other than 0, 1 or
				// 2; mode 1 shows "100".
				animBuilder.Text.ChangeText(txtWildItemName, ChooseFeatureBonusConstants.WildsCountByFSMode[dto.FreeSpinsRewardDataDto.FreeSpinMode]);
				animBuilder.State.WaitState(itemName, "free_spin");
				animBuilder.Event.DispatchEvent("BonusGameFreeSpinsGiven", dto.FreeSpinsRewardDataDto);
			}
			else if (dto.FeatureType == "RESPIN")
			{
				animBuilder.State.WaitState(secondItemName, "default");
				animBuilder.State.WaitState(itemName, "respin");
				animBuilder.Event.DispatchEvent("BonusGameRespinsGiven", dto.RespinRewardDto);
			}

			// This runs for both feature types, and also when FeatureType matches neither branch,
			// so the background sound always returns to default.
			animBuilder.General.Delay(2000);
			animBuilder.State.ChangeState("bg_sound", "default");

			return animBuilder.Build();
		}
	}
}
