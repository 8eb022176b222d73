/*
 * Carries the number of seconds until the next raid.
 */
using SF.Common.Dto;

namespace BRITEVEX.CasinoGuard.Dto.MessagePayload
{
    public class CasinoGuardRaidAlertPayload : IDto
    {
        public long nextRaidInSec;
    }
}
