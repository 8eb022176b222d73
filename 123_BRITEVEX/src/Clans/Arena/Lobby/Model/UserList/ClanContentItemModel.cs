/*
 * Empty base class from which the lobby's list item models derive.
 */
namespace BRITEVEX.Clans.Arena.Lobby.Model.UserList
{
    public class ClanContentItemModel
    {
    }
}
