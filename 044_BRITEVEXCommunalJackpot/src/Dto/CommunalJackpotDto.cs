/*
 * Data-transfer record for one jackpot: its instance id, an index limit, game ids and prize pools.
 */
using SF.Common.Dto;

namespace BRITEVEX.CommunalJackpot.Dto
{
    public class CommunalJackpotDto : IDto
    {
        public string jackpotInstanceId;
        public int maxAvailableJackpotIndex;
        public string[] activeGames;
        public CommunalJackpotPrizePoolDto[] prizePools;
    }
}
