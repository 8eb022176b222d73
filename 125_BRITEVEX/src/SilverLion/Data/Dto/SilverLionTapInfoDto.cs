/*
 * One tap's id with its rewards; the builder keeps taps in array order.
 */
using SF.Common.Dto;

namespace BRITEVEX.SilverLion.Data.Dto
{
    public class SilverLionTapInfoDto : IDto
    {
        public int TapId;
        public SilverLionTapRewardDto[] TapRewards;
    }
}
