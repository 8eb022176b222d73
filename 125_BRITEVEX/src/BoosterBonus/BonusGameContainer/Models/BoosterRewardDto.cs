/*
 * Holds the reward details of a selection item. The builder shows SpinLimit and TotalBet on a box
 * and BoosterValue as its extra text or state, and the game-over event carries one reward.
 */
namespace BRITEVEX.BoosterBonus.BonusGameContainer.Models
{
	public class BoosterRewardDto
	{
		public readonly double TotalBet;

		public readonly int MachineId;

		public readonly double SpinLimit;

		public readonly int BoosterId;

		public readonly int BoosterValue;

		public BoosterRewardDto(
			double totalBet, 
			int machineId, 
			double spinLimit, 
			int boosterId, 
			int boosterValue
			)
		{
			TotalBet = totalBet;
			MachineId = machineId;
			SpinLimit = spinLimit;
			BoosterId = boosterId;
			BoosterValue = boosterValue;
		}
	}
}
