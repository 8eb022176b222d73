/*
 * Carries only the id of a challenge reported as in progress.
 */
using SF.Common.Dto;

namespace BRITEVEX.CasinoGuard.Dto.MessagePayload
{
    public class CasinoGuardChallengeInProgressPayload : IDto
    {
        public string id;
    }
}
