/*
 * Builds one reels jackpot model info for a jackpot id. Here the bet manager comes after both
 * responses, while in IReelsJackpotModelDtoFactory it comes before them, so check the order when
 * passing arguments.
 */
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.ReelsJackpot;
using BRITEVEX.Machines.Networking.Model;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Builders.ReelsJackpot.DtoBuilder
{
    public interface IReelsJackpotModelInfoFactory
    {
        ReelsJackpotModelInfo CreateJackpotModelInfo(
            int jackpotId,
            IStartGameConfig startGameConfig,
            SpinResponseEx currentResponse,
            SpinResponseEx previousResponse,
            BetManager betManager,
            IReelsJackpotPrizePoolCalculator prizePoolCalculator);
    }
}
