/*
 * Holds the user's flag that turns push notifications off.
 */
using SF.Common.Dto;

namespace BRITEVEX.CasinoGuard.Dto.Service
{
    public class CasinoGuardUserSettingsDto : IDto
    {
        public bool pushNotificationsDisabled;
    }
}
