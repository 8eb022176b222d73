/*
 * Content item with no data; its type alone identifies the entry.
 */
namespace BRITEVEX.Clans.Arena.Lobby.Model.UserList
{
    public class ClanMascotScrollModel : ClanContentItemModel
    {
    }
}
