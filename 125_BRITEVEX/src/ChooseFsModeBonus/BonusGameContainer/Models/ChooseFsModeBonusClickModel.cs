/*
 * Carries the click result of the free-spin mode bonus. It holds the reward, which is null when no
 * combination was complete, the chosen item index, and the item count, which equals the number of
 * combinations in the response.
 */
namespace BRITEVEX.ChooseFsModeBonus.BonusGameContainer.Models
{
	using BonusGame.Common;
	using MinigameCore.Dto;

	public class ChooseFsModeBonusClickModel : MiniGameClickModel
	{
		public readonly BonusFreeSpinsRewardDataDto FreeSpinsRewardDataDto;
		public readonly int SelectedItemIndex;
		public readonly int ItemsCount;

		public ChooseFsModeBonusClickModel(MiniGameClickState state, BonusFreeSpinsRewardDataDto freeSpinsRewardDataDto, int selectedItemIndex, int itemsCount)
			: base(state)
		{
			FreeSpinsRewardDataDto = freeSpinsRewardDataDto;
			SelectedItemIndex = selectedItemIndex;
			ItemsCount = itemsCount;
		}
	}
}
