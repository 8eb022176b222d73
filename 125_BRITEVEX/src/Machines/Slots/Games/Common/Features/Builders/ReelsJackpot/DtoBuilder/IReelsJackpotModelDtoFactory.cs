/*
 * Builds a reels jackpot model object from a list of jackpot infos, the start game config, the bet
 * manager, the current and previous spin responses and a prize pool calculator.
 */
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.ReelsJackpot;
using BRITEVEX.Machines.Networking.Model;
using System.Collections.Generic;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Builders.ReelsJackpot.DtoBuilder
{
    public interface IReelsJackpotModelDtoFactory
    {
        ReelsJackpotModelDto CreateReelsJackpotModelDto(
            IReadOnlyList<ReelsJackpotModelInfo> jackPotInfos,
            IStartGameConfig startGameConfig,
            BetManager betManager,
            SpinResponseEx currentResponse,
            SpinResponseEx previousResponse,
            IReelsJackpotPrizePoolCalculator prizePoolCalculator);
    }
}
