/*
 * Carries the data needed to build or restore the game: the values for the outer and inner wheel
 * sectors, the selection items, and the wheel angles for a restore.
 */
using System.Collections.Generic;
using BRITEVEX.MinigameCore.Dto;

namespace BRITEVEX.BoosterBonus.BonusGameContainer.Models
{
	public class BoosterBonusStartModel : MiniGameStartModel
	{
		public readonly int RoundId;

		public readonly int PicksLeft;

		public readonly List<BoosterItemDto> ItemsOnOuterWheel;
		
		public readonly List<BoosterItemDto> ItemOnInnerWheel;

		public readonly List<BoosterItemDto> ItemsOnSelectionScreen;

		/// <summary>
		/// Applied only in a restore, as rotations with duration 0; a fresh start ignores both
		/// angles.
		/// </summary>
		public readonly float OuterWheelAngle;

		public readonly float InnerWheelAngle;
		

		public BoosterBonusStartModel(
			MiniGameStartState state,
			int roundId,
			int picksLeft,
			List<BoosterItemDto> itemsOnOuterWheel,
			List<BoosterItemDto> itemOnInnerWheel,
			List<BoosterItemDto> itemsOnSelectionScreen,
			float outerWheelAngle,
			float innerWheelAngle
			) 
			: base(state)
		{
			RoundId = roundId;
			PicksLeft = picksLeft;
			ItemsOnOuterWheel = itemsOnOuterWheel;
			ItemOnInnerWheel = itemOnInnerWheel;
			ItemsOnSelectionScreen = itemsOnSelectionScreen;
			OuterWheelAngle = outerWheelAngle;
			InnerWheelAngle = innerWheelAngle;
		}
	}
}
