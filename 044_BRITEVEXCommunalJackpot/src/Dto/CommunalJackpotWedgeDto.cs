using SF.Common.Dto;

namespace BRITEVEX.CommunalJackpot.Dto
{
    /// <summary>
    /// One cell of a wheel circle. Its type string is mapped to an enum without regard to case. A
    /// null bundleId means the wedge is skipped when bundles are requested.
    /// </summary>
    public class CommunalJackpotWedgeDto : IDto
    {
        /// <summary>
        /// Уникальный идентификатор клетки
        /// </summary>
        public int id;
        /// <summary>
        /// Тип клетки
        /// </summary>
        public string type;
        /// <summary>
        /// Идентификатор бандла, дающегося с клетки
        /// </summary>
        public string bundleId;
        /// <summary>
        /// Идентификатор джекпота, дающегося с клетки
        /// </summary>
        public int jackpotIndex;
        public double winAmount;
    }
}
