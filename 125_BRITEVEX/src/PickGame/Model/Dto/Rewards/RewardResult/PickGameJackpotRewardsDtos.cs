/*
 * Jackpot result bound by ToObject in the rewards converter; the builder turns a null
 * progressedJackpotIndex into -1.
 */
namespace BRITEVEX.PickGame.Model.Dto.Rewards.RewardResult
{
	public class PickGameJackpotRewardResultDto
	{
		public int? progressedJackpotIndex;
		public PickGameJackpotDto[] jackpots;
		public PickGameJackpotWinDto jackpotWin;
	}

	public class PickGameJackpotDto
	{
		public int index;
		public double amount;
	}

	public class PickGameJackpotWinDto
	{
		public double rewardAmount;
		public string bonusId;
	}
}
