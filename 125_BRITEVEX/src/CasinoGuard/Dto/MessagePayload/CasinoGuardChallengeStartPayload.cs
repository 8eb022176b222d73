/*
 * Carries a challenge start message: its id, its duration in seconds and its asset id.
 */
using SF.Common.Dto;

namespace BRITEVEX.CasinoGuard.Dto.MessagePayload
{
    public class CasinoGuardChallengeStartPayload : IDto
    {
        public string id;
        public int durationSec;
        public string assetId;
	}
}
