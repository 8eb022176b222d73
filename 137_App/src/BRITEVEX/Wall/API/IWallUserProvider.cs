// The members of a wall, given by the feature the wall belongs to (the clans feature for a clan's wall).
using System.Threading.Tasks;

namespace BRITEVEX.Wall.API
{
    public interface IWallUserProvider
    {
        Task<WallUserInfo[]> GetUsers(string wallId);
    }
}
