/*
 * Holds whether a migrated user was compensated and the coin amount.
 */
using SF.Common.Dto;

namespace BRITEVEX.Migration.Migration.Dto
{
    public class Compensation : IDto
    {
        public bool Compensated { get; set; }

        public long Coins { get; set; }
    }
}
