/*
 * Extends the reels-jackpot model DTO with one fixed prize-pool multiplier and sends each
 * prize-pool computation to the calculator with that multiplier as an extra argument.
 */
using System.Collections.Generic;
using BRITEVEX.Machines.Slots.Games.Common.Features.Builders.ReelsJackpot;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.ReelsJackpot;

namespace BRITEVEX.Machines.Slots.Games.Game364.Slot.ReelsJackpot
{
	public class RapidFireReelsJackpotModelDto : ReelsJackpotModelDto
	{
		public readonly int PrizePoolMultiplier;

		public RapidFireReelsJackpotModelDto(IReadOnlyList<ReelsJackpotModelInfo> jackPotInfos, IReelsJackpotPrizePoolCalculator prizePoolCalculator, 
			BetManager betManager, int prizePoolMultiplier) : base(jackPotInfos, prizePoolCalculator, betManager)
		{
			PrizePoolMultiplier = prizePoolMultiplier;
		}

		/// <summary>
		/// The seed, total bet and bet multiplier from the base reach the calculator unchanged,
		/// together with PrizePoolMultiplier, which is set once in the constructor.
		/// </summary>
		protected override double GetPrizePoolCore(double seed, double totalBet, double totalBetMultiplier)
		{
			return PrizePoolCalculator.CalculatePrizePool(seed, totalBet, totalBetMultiplier, PrizePoolMultiplier);
		}
	}
}
