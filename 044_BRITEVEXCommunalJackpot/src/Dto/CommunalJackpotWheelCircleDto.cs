using SF.Common.Dto;

namespace BRITEVEX.CommunalJackpot.Dto
{
    /// <summary>
    /// Описание круга колеса
    /// </summary>
    public class CommunalJackpotWheelCircleDto : IDto
    {
        /// <summary>
        /// Идентификатор круга
        /// </summary>
        public int circleId;
        /// <summary>
        /// Клетки, из которых состоит круг
        /// </summary>
        public CommunalJackpotWedgeDto[] wedges;
    }
}
