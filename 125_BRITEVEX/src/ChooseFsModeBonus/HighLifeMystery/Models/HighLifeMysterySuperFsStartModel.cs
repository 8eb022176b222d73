/*
 * Start model with one PreviewItemCombination per item that has a feature id. Each holds the
 * item's server id, its GOODS free spin amount and its combination's multipliers. The base
 * receives an empty int array, and the action builder reads PreviewItems instead, starting with
 * element 0.
 */
using System.Collections.Generic;
using BRITEVEX.ChooseFsModeBonus.BonusGameContainer.Models;
using BRITEVEX.MinigameCore.Dto;

namespace BRITEVEX.ChooseFsModeBonus.HighLifeMystery.Models
{
	public class HighLifeMysterySuperFsStartModel : ChooseFsModeBonusStartModel
	{
		public List<PreviewItemCombination> PreviewItems;

		public HighLifeMysterySuperFsStartModel(MiniGameStartState state, List<PreviewItemCombination> previewItems) :
			base(state, new int[0] )
		{
			PreviewItems = previewItems;
		}
	}

	public class PreviewItemCombination
	{
		public PreviewItemCombination(int previewItemId, double fsAmount, int[] multipliers)
		{
			PreviewItemId = previewItemId;
			FsAmount = fsAmount;
			Multipliers = multipliers;
		}

		public int[] Multipliers {
			get;
			set;
		}

		public double FsAmount {
			get;
			set;
		}
		public int PreviewItemId
		{
			get;
			set;
		}
	}
}
