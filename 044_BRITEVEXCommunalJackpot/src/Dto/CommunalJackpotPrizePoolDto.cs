/*
 * Data-transfer state of one prize pool; the validator rejects a negative jackpotIndex or amount,
 * while winner fields and version go unchecked.
 */
using SF.Common.Dto;

namespace BRITEVEX.CommunalJackpot.Dto
{
    /// <summary>
    /// Состояние джекпота
    /// </summary>
    public class CommunalJackpotPrizePoolDto : IDto
    {
        /// <summary>
        /// Идентификатор джекпота
        /// </summary>
        public int jackpotIndex;
        public double amount;
        public string lastWinnerUserId;
        public string lastWinnerName;
        public string version;
    }
}
