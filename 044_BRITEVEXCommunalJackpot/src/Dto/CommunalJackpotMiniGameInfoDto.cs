using SF.Common.Dto;

namespace BRITEVEX.CommunalJackpot.Dto
{
    /// <summary>
    /// Данные о мини-игре "рулетка"
    /// </summary>
    public class CommunalJackpotMiniGameInfoDto : IDto
    {
        /// <summary>
        /// Описание круга колеса
        /// </summary>
        public CommunalJackpotWheelCircleDto[] circles;
        /// <summary>
        /// Not checked by the validator and may be null.
        /// </summary>
        public string assetId;
    }
}
