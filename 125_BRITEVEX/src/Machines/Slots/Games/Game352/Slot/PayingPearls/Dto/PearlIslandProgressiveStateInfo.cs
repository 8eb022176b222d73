/*
 * Holds one display snapshot of the pearl progressive. It carries the base progressive state, the
 * big and small jackpot pools, the paying position and coins of a triggered feature, the
 * checkpoint multipliers and the bet that scales them. Instances are built by the data builder
 * component and then read by the analyzer.
 */
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Slots.Games.Common.ProgressiveStates;

namespace BRITEVEX.Machines.Slots.Games.Game352.Slot.PayingPearls.Dto
{
	public class PearlIslandProgressiveStateInfo : ProgressiveStateFeatureInfo
    {
		public readonly double BigJackpotCoinsPrizePool;
		public readonly double SmallJackpotCoinsPrizePool;
		public readonly double WinJackpotAmount;
		public readonly int PayingPosition;
		public readonly double RewardAmount;
		public readonly double[] CheckpointValues;
		public readonly double TotalBet;

		/// <summary>
		/// Builds only the base part, so every added field keeps its default value: zero for
		/// numbers and null for CheckpointValues.
		/// </summary>
		public PearlIslandProgressiveStateInfo(NreProgressiveState nreProgressiveState)
			: base(nreProgressiveState)
		{
		}

		public PearlIslandProgressiveStateInfo(int id, int currentProgress, int progressiveSize,
			NreProgressiveState nreProgressiveState, double bigCoinsPrizePool, double smallCoinsPrizePool,
			double winJackpotAmount, int payingPosition, double reward, double[] checkpointValues, double totalBet)
				: base(id, currentProgress, progressiveSize, nreProgressiveState)
		{
			BigJackpotCoinsPrizePool = bigCoinsPrizePool;
			SmallJackpotCoinsPrizePool = smallCoinsPrizePool;
			WinJackpotAmount = winJackpotAmount;
			PayingPosition = payingPosition;
			RewardAmount = reward;
			CheckpointValues = checkpointValues;
			TotalBet = totalBet;
		}

		/// <summary>
		/// Scales each checkpoint multiplier by TotalBet, then adds the big pool to the last entry
		/// and the small pool to the second-to-last. For example, multipliers [1,2,5,10] with bet 2
		/// and pools 100 and 40 give [2,4,50,120]. At least two checkpoint values are required.
		/// </summary>
		public double[] GetRecalculatedProgressiveValuesArray()
		{
			var result = new double[CheckpointValues.Length];
			for (int i = 0; i < CheckpointValues.Length; i++)
			{
				result[i] = CheckpointValues[i] * TotalBet;
			}
			// Add big jackpot prize to last element
			result[CheckpointValues.Length - 1] += BigJackpotCoinsPrizePool;
			// Add small jackpot prize to the one before
			result[CheckpointValues.Length - 2] += SmallJackpotCoinsPrizePool;
			return result;
		}
	}
}
