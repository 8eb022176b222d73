using SF.Common.Dto;

namespace BRITEVEX.CommunalJackpot.Dto
{
    /// <summary>
    /// Результат прокрутки круга колеса
    /// </summary>
    public class CommunalJackpotWinCircleDto : IDto
    {
        /// <summary>
        /// Идентификатор круга колеса
        /// </summary>
        public int circleId;
        /// <summary>
        /// Идентификатор клетки, которая выпала после прокрутки
        /// </summary>
        public int wedgeId;
        /// <summary>
        /// Not checked by the validator.
        /// </summary>
        public bool win;
    }
}
