using SF.Common.Dto;
using SF.Common.Model;

namespace BRITEVEX.CommunalJackpot.Dto.Rewards {
    /// <summary>
    /// Награда за выигрышную клетку
    /// </summary>
    public class CommunalJackpotRewardDto : IDto {
        /// <summary>
        /// RewardType
        /// </summary>
        public SkuId skuId;

        /// <summary>
        /// Данные награды
        /// </summary>
        public CommunalJackpotRewardSkuDataDto skuData;
    }
}
