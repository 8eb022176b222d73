/*
 * Error-text payload serialized to JSON for an event-stream analytics event.
 */
namespace BRITEVEX.GrizzlyKingSuperCoinGrabBonus.BonusGameContainer.Analytics
{
    public class GrizzlyKingSuperFsBonusEventStreamData
    {
        public string ErrorMessage;
    }
}
