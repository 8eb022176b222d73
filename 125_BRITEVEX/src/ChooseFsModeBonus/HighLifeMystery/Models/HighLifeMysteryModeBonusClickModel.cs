/*
 * Extends the click model with the first complete combination's multipliers. The action builder
 * formats them for the mystery reveal and dispatches them with
 * HighLifeFSBonusWithMultipliersEvent.
 */
using BRITEVEX.BonusGame.Common;
using BRITEVEX.ChooseFsModeBonus.BonusGameContainer.Models;
using BRITEVEX.MinigameCore.Dto;

namespace BRITEVEX.ChooseFsModeBonus.HighLifeMystery.Models
{
	public class HighLifeMysteryModeBonusClickModel : ChooseFsModeBonusClickModel
	{
		public HighLifeMysteryModeBonusClickModel(MiniGameClickState state, BonusFreeSpinsRewardDataDto freeSpinsRewardDataDto, int[] multipliers, int selectedItemIndex, int itemsCount) : base(state, freeSpinsRewardDataDto, selectedItemIndex, itemsCount)
		{
			Multipliers = multipliers;
		}

		public int[] Multipliers {
			get;
			set;
		}
	}
}
