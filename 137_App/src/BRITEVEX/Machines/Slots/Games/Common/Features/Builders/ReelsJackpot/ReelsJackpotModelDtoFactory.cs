// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.Builders.ReelsJackpot.ReelsJackpotModelDtoFactory,
// the plain reels jackpot model factory (364's factory adds a free-spins prize pool multiplier to the same model).
using System.Collections.Generic;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.Features.Builders.ReelsJackpot.DtoBuilder;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.ReelsJackpot;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Builders.ReelsJackpot
{
    public class ReelsJackpotModelDtoFactory : IReelsJackpotModelDtoFactory
    {
        public ReelsJackpotModelDto CreateReelsJackpotModelDto(
            IReadOnlyList<ReelsJackpotModelInfo> jackPotInfos,
            IStartGameConfig startGameConfig,
            BetManager betManager,
            SpinResponseEx currentResponse,
            SpinResponseEx previousResponse,
            IReelsJackpotPrizePoolCalculator prizePoolCalculator)
        {
            return new ReelsJackpotModelDto(jackPotInfos, prizePoolCalculator, betManager);
        }
    }
}
