/*
 * Lists the user list states: simple, or with the mascot.
 */
namespace BRITEVEX.Clans.Arena.Lobby.Model.UserList
{
    public enum ClanUserListStateEnum
    {
        Simple,
        Mascot
    }
}
