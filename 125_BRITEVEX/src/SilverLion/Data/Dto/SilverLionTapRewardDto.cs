/*
 * A reward type string and a raw value whose text the builder parses as JSON according to the
 * type.
 */
using SF.Common.Dto;

namespace BRITEVEX.SilverLion.Data.Dto
{
    public class SilverLionTapRewardDto : IDto
    {
        public string Type;
        public object Value;
    }
}
