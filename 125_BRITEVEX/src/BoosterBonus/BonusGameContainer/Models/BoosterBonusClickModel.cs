/*
 * Carries the server's answer to a click: which round it was, where both wheels stop, the
 * selection items to show next, and the reward once the game is over.
 */
using System.Collections.Generic;
using BRITEVEX.MinigameCore.Dto;

namespace BRITEVEX.BoosterBonus.BonusGameContainer.Models
{
	public class BoosterBonusClickModel : MiniGameClickModel
	{
		public readonly int RoundId;

		public readonly int OuterWheelSector;

		public readonly int InnerWheelSector;

		public readonly bool IsGameOver;

		public readonly List<BoosterItemDto> ItemsOnSelectionScreen;

		public readonly int FinalSelectedItemId;

		public readonly BoosterRewardDto BoosterReward;

		/// <summary>
		/// The only writable field; the constructor leaves it at 0.
		/// </summary>
		public int SelectedItemIndex;

		public BoosterBonusClickModel(
			MiniGameClickState state,
			int roundId,
			int outerWheelSector,
			int innerWheelSector,
			List<BoosterItemDto> itemsOnSelectionScreen,
			int finalSelectedItemId,
			BoosterRewardDto boosterReward = null
			) 
			: base(state)
		{
			// Derived from the state, so only MiniGameClickState.GameOver makes the builder hide
			// the game and dispatch the reward.
			IsGameOver = state == MiniGameClickState.GameOver;
			RoundId = roundId;
			OuterWheelSector = outerWheelSector;
			InnerWheelSector = innerWheelSector;
			ItemsOnSelectionScreen = itemsOnSelectionScreen;
			FinalSelectedItemId = finalSelectedItemId;
			BoosterReward = boosterReward;
		}
	}
}
