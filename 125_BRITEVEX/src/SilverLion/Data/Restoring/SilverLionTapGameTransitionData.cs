/*
 * Pairs saved round rewards with premium round info; both feed the restoring finish model.
 */
using SF.Common.Dto;
using BRITEVEX.SilverLion.Data.Dto;

namespace BRITEVEX.SilverLion.Data.Restoring
{
    public class SilverLionTapGameTransitionData : IDto
    {
        public SilverLionTapGameRoundRewards RoundRewards;
        public PremiumRoundInfoDto PremiumRoundInfo;
    }
}
