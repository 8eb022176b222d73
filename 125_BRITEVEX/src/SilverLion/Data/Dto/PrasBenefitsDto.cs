/*
 * Carries the extra time value that the builder copies into play and premium round models.
 */
using SF.Common.Dto;

namespace BRITEVEX.SilverLion.Data.Dto
{
    public class PrasBenefitsDto : IDto
    {
        public int ExtraTime;
    }
}
