/*
 * Message payload pairing an id with an amount, filled by field name from JSON.
 */
using SF.Common.Dto;

namespace BRITEVEX.PowerUp.Model
{
    public class PowerUpNotificationDto : IDto
    {
        public int amount;
        public string id;
    }
}
