// The player's state towards a clan in a list: none, a request pending or sent, or the join modes.

namespace BRITEVEX.Clans.API.Model
{
    public enum JoinClanState
    {
        JoinModeImmediate,
        JoinModeRequest,
        None,
        Pending,
        Sent
    }
}
