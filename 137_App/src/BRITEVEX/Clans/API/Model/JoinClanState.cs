// The player's state towards a clan in a list: none, or a request to join it sent and pending. 123 reads them under two
// names each: the guest lobby sets Sent after a private clan's join and None after its cancel, the lobby's presenter
// acts on them as JoinModeRequest and JoinModeImmediate, and the clans service gives Pending for a requested clan.

namespace BRITEVEX.Clans.API.Model
{
    public enum JoinClanState
    {
        None,
        JoinModeImmediate = None,
        Pending,
        Sent = Pending,
        JoinModeRequest = Pending
    }
}
