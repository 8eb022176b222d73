/*
 * Builds the Rapid Fire reels-jackpot model and adds a prize-pool multiplier. The multiplier is
 * the current response's free-spins multiplier when free spins are beginning, running or just
 * ended, and 1 otherwise.
 */
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.Features.Builders.ReelsJackpot;
using BRITEVEX.Machines.Slots.Games.Common.Features.Builders.ReelsJackpot.DtoBuilder;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.ReelsJackpot;
using System.Collections.Generic;

namespace BRITEVEX.Machines.Slots.Games.Game364.Slot.ReelsJackpot
{
    public class RapidFireReelsJackpotModelDtoFactory : IReelsJackpotModelDtoFactory
    {
        public ReelsJackpotModelDto CreateReelsJackpotModelDto(
            IReadOnlyList<ReelsJackpotModelInfo> jackPotInfos,
            IStartGameConfig startGameConfig,
            BetManager betManager,
            SpinResponseEx currentResponse,
            SpinResponseEx previousResponse,
            IReelsJackpotPrizePoolCalculator prizePoolCalculator)
        {
            int prizePoolMultiplier = GetPrizePoolMultiplier(currentResponse, previousResponse);
            return new RapidFireReelsJackpotModelDto(jackPotInfos, prizePoolCalculator, betManager, prizePoolMultiplier);
        }

        /// <summary>
        /// When IsBegin is set or Count is above 0, the current multiplier is used, for example 3.
        /// A previous Count of 2 with a current Count of 0 also uses the current multiplier. A null
        /// previous response with Count 0 gives 1. The previous response's own multiplier is never
        /// read.
        /// </summary>
        private static int GetPrizePoolMultiplier(SpinResponseEx currentResponse, SpinResponseEx previousResponse)
        {
            int freeSpinsMultiplier = 1;
            if (currentResponse.FreeSpins.IsBegin || currentResponse.FreeSpins.Count > 0)
                freeSpinsMultiplier = currentResponse.FreeSpinsMultiplier;
            else if (previousResponse != null && previousResponse.FreeSpins.Count > 0 && currentResponse.FreeSpins.Count == 0)
                freeSpinsMultiplier = currentResponse.FreeSpinsMultiplier;
            return freeSpinsMultiplier;
        }
    }
}
