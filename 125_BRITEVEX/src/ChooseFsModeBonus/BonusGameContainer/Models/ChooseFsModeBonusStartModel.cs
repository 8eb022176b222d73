/*
 * Carries the free-spin amount of each option, one per combination in order, which the preview
 * writes to fs_count_0, fs_count_1 and so on.
 */
namespace BRITEVEX.ChooseFsModeBonus.BonusGameContainer.Models
{
	using System.Collections.Generic;
	using MinigameCore.Dto;

	public class ChooseFsModeBonusStartModel : MiniGameStartModel
	{
		public readonly IReadOnlyList<int> FreeSpinsCountData;

		public ChooseFsModeBonusStartModel(MiniGameStartState state, IReadOnlyList<int> freeSpinsCountData)
			: base(state)
		{
			FreeSpinsCountData = freeSpinsCountData;
		}
	}
}
