// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.Dto.ReelsJackpot.ReelsJackpotModelDto,
// the reels jackpot model: the jackpots in order and their current prize pools at the current total bet.
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.Machines.Slots.Games.Common.Features.Builders.ReelsJackpot;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Dto.ReelsJackpot
{
    /// <summary>
    /// Keeps the jackpot infos in order and the calculator that prices them. It reads the bet
    /// manager's total bet only when a prize pool is asked for.
    /// </summary>
    public class ReelsJackpotModelDto : IFeatureModelDto
    {
        private readonly BetManager _betManager;

        public ReelsJackpotModelDto(IReadOnlyList<ReelsJackpotModelInfo> jackPotInfos, IReelsJackpotPrizePoolCalculator prizePoolCalculator, BetManager betManager)
        {
            JackPotInfos = jackPotInfos;
            PrizePoolCalculator = prizePoolCalculator;
            _betManager = betManager;
        }

        public IReadOnlyList<ReelsJackpotModelInfo> JackPotInfos { get; }

        public IReelsJackpotPrizePoolCalculator PrizePoolCalculator { get; }

        /// <summary>
        /// The index is a position in JackPotInfos, not a jackpot id. TotalBet is read at call
        /// time, so the returned pool follows bet changes made after the model was built.
        /// </summary>
        public virtual double GetCurrentPrizePool(int index)
        {
            var info = JackPotInfos[index];
            return GetPrizePoolCore(info.Seed, _betManager.TotalBet, info.Multiplier);
        }

        /// <summary>
        /// Subclasses can override this to change how the seed, total bet and multiplier are
        /// combined, without replacing the calculator.
        /// </summary>
        protected virtual double GetPrizePoolCore(double seed, double totalBet, double totalBetMultiplier)
        {
            return PrizePoolCalculator.CalculatePrizePool(seed, totalBet, totalBetMultiplier);
        }

        /// <summary>
        /// Returns true as soon as one info is collecting. An empty list gives false.
        /// </summary>
        public virtual bool IsAnyJackpotCollected()
        {
            return JackPotInfos.Any(info => info.IsCollecting);
        }
    }
}
