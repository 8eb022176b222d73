/*
 * Carries one pick bonus state to the round animation builders. It holds the item infos, the
 * running total multiplier and the prize pool amount, plus the game state kept by the base class.
 */
using BRITEVEX.Machines.MiniGames.Common.DataDrivenMiniGame;
using BRITEVEX.Machines.MiniGames.Common.ItemInfoBuilder.Dtos;

namespace BRITEVEX.Machines.Slots.Games.Game381.Bonus
{
	public class BonusDto : BonusDtoBase
	{
		public readonly ItemInfo[] ItemInfos;
		public readonly int TotalMultiplier;
		public readonly double PrizePoolAmount;
		public BonusDto(BonusGameState bonusGameState, ItemInfo[] itemInfos, int totalMultiplier, double prizePoolAmount) : base(bonusGameState)
		{
			ItemInfos  = itemInfos;
			TotalMultiplier = totalMultiplier;
			PrizePoolAmount = prizePoolAmount;
		}
	}
}
