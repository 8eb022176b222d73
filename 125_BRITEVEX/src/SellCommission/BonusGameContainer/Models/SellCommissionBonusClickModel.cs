/*
 * Immutable click model for the sell-commission bonus game. It carries the starting coins, the win
 * data, the average total bet, the starting and current free-spin counts and the free-spin reward
 * data. The click state goes to the base MiniGameClickModel, and each field is set once in the
 * constructor.
 */
using BRITEVEX.BonusGame.Common;
using BRITEVEX.MinigameCore.Dto;

namespace BRITEVEX.SellCommission.BonusGameContainer.Models
{
	public class SellCommissionBonusClickModel : MiniGameClickModel
	{
		public readonly double StartCoinsAmount;
		public readonly BonusGameWinDataDto WinData;

		public readonly double AverageTotalBet;
		public readonly int StartFreeSpinsAmount;
		public readonly int FreeSpinsAmount;
		public readonly BonusFreeSpinsRewardDataDto RewardDataDto;

		public SellCommissionBonusClickModel(MiniGameClickState state, double startCoinsAmount, BonusGameWinDataDto winData, double averageTotalBet, int startFreeSpinsAmount, int freeSpinsAmount, BonusFreeSpinsRewardDataDto rewardDataDto) : base(state)
		{
			StartCoinsAmount = startCoinsAmount;
			WinData = winData;
			AverageTotalBet = averageTotalBet;
			StartFreeSpinsAmount = startFreeSpinsAmount;
			FreeSpinsAmount = freeSpinsAmount;
			RewardDataDto = rewardDataDto;
		}
	}
}
