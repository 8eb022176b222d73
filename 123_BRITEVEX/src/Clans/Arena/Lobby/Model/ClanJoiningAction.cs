/*
 * Lists how a clan join can end: requested, joined or quick joined, with Unknown first.
 */
namespace BRITEVEX.Clans.Arena.Lobby.Model
{
    public enum ClanJoiningAction
    {
        Unknown,
        Requested,
        Joined,
        QuickJoined
    }
}
