// Builds a wall member from what the wall's owner feature gives of it.
using BRITEVEX.Wall.API;
using BRITEVEX.Wall.API.Models;

namespace BRITEVEX.Wall.Model
{
    public interface IWallUserModelBuilder
    {
        WallUserModel Build(WallUserInfo userInfo, WallUserRole role, bool isOwn);
    }
}
