// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.Dto.ReelsJackpot.ReelsJackpotModelDto is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Dto.ReelsJackpot
{
    public partial class ReelsJackpotModelDto : global::BRITEVEX.Machines.Slots.Games.Common.Features.Dto.IFeatureModelDto
    {
        public ReelsJackpotModelDto() { }
        public virtual double GetCurrentPrizePool(int index) => default;
        protected virtual double GetPrizePoolCore(double seed, double totalBet, double totalBetMultiplier) => default;
        public virtual bool IsAnyJackpotCollected() => default;
        public virtual dynamic JackPotInfos { get; set; }
        public virtual dynamic PrizePoolCalculator { get; set; }
        public ReelsJackpotModelDto(global::System.Collections.Generic.IReadOnlyList<global::BRITEVEX.Machines.Slots.Games.Common.Features.Dto.ReelsJackpot.ReelsJackpotModelInfo> jackPotInfos, global::BRITEVEX.Machines.Slots.Games.Common.Features.Builders.ReelsJackpot.IReelsJackpotPrizePoolCalculator prizePoolCalculator, global::BRITEVEX.Machines.BetManager betManager) { }
    }
}
