using SF.Common.Dto;

namespace BRITEVEX.CommunalJackpot.Dto.Rewards {
    /// <summary>
    /// Обертка над данными награды
    /// </summary>
    public class CommunalJackpotRewardSkuDataDto : IDto {
        /// <summary>
        /// Размер награды
        /// </summary>
        public double amount;

        /// <summary>
        /// Идентификатор бандла, если разыгрывался бандл
        /// </summary>
        public string boardId;
    }
}
