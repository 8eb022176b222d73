using SF.Common.Dto;

namespace BRITEVEX.CommunalJackpot.Dto
{
    /// <summary>
    /// Информация о доступности "рулетки"
    /// </summary>
    public class CommunalJackpotMiniGameRewardDto : IDto
    {
        /// <summary>
        /// Идентификатор рулетки
        /// </summary>
        public string gameId;
    }
}
