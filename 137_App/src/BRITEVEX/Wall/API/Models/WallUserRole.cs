// A wall member's role: the clan's owner administers the wall.
namespace BRITEVEX.Wall.API.Models
{
    public enum WallUserRole
    {
        Member,
        Admin,
        OWNER = Admin
    }
}
