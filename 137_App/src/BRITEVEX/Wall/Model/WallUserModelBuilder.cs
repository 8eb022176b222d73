// Builds a wall member: its id, name and avatar, role and whether it is the player; Empty without an id.
using BRITEVEX.Wall.API;
using BRITEVEX.Wall.API.Models;

namespace BRITEVEX.Wall.Model
{
    public class WallUserModelBuilder : IWallUserModelBuilder
    {
        public WallUserModel Build(WallUserInfo userInfo, WallUserRole role, bool isOwn)
        {
            if (string.IsNullOrEmpty(userInfo?.Id))
                return WallUserModel.Empty;
            return new WallUserModel(userInfo.Name ?? string.Empty, userInfo.Id, role, isOwn, userInfo.AvatarUrl ?? string.Empty);
        }
    }
}
