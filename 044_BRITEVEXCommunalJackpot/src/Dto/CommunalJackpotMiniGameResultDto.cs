using SF.Common.Dto;
using BRITEVEX.CommunalJackpot.Dto.Rewards;

namespace BRITEVEX.CommunalJackpot.Dto
{
    /// <summary>
    /// Информация о результатах игры в мини-игру "рулетка"
    /// </summary>
    public class CommunalJackpotMiniGameResultDto : IDto
    {
        /// <summary>
        /// Only circles are validated, so prize pools and rewards may be null.
        /// </summary>
        public CommunalJackpotPrizePoolDto[] prizePools;
        public CommunalJackpotWinCircleDto[] circles;
        public CommunalJackpotRewardDto[] rewardResponses;
    }
}
