// The clan owner's answer to a private clan's join request.

namespace BRITEVEX.Clans.API.Model
{
    public enum JoinRequestDecision
    {
        Accept,
        Reject,
        Accepted = Accept,
        Rejected = Reject
    }
}
