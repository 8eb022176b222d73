using SF.Common.Dto;

namespace BRITEVEX.CommunalJackpot.Dto
{
    /// <summary>
    /// Информация о джекпоте
    /// </summary>
    public class CommunalJackpotInfoDto : IDto
    {
        /// <summary>
        /// Список джекпотов
        /// </summary>
        public CommunalJackpotDto[] jackpots;
    }
}
