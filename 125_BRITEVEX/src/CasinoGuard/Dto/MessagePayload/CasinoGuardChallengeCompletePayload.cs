/*
 * Carries a challenge completion message: the challenge id, the asset id, the rewards won and an
 * optional deluxe offer.
 */
using SF.Common.Dto;
using BRITEVEX.CasinoGuard.Dto.Service;

namespace BRITEVEX.CasinoGuard.Dto.MessagePayload
{
    public class CasinoGuardChallengeCompletePayload : IDto
    {
        public string id;
        public string assetId;
        public CasinoGuardChallengeRewardDto[] rewards;
		public CasinoGuardDeluxeOfferDto deluxeOffer;
    }
}
