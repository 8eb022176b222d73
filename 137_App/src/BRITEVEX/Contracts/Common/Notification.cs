// Written from the program's callers: BRITEVEX.Contracts.Common.Notification, the kinds of in-game notification a presenter shows.

namespace BRITEVEX.Contracts.Common
{
    public enum Notification
    {
        JackpotNotification
    }
}
