// The state of a private clan's join request as the clan's owner answers it (the wall's request post shows it): not
// answered yet, accepted, declined, or failed (also for a lost connection).
namespace BRITEVEX.Clans.API.Model
{
    public enum PrivateClanJoinResult
    {
        Default,
        Pending,
        Accept,
        Decline,
        Failed,
        ConnectionLost,
        Accepted = Accept,
        Declined = Decline,
        Error = Failed
    }
}
