/*
 * Lists where the clan lobby was opened from, such as the arena, a list, search, an invite or the
 * widget.
 */
namespace BRITEVEX.Clans.Arena.Lobby.Model
{
    public enum ClanLobbyOpeningSource
    {
        Unknown,
        Arena,
        List,
        Search,
        Invite,
        Widget,
        QuickJoinToAnotherClan,
        External,
        Icon
    }
}
