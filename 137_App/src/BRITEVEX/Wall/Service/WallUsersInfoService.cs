// Keeps the members each wall was opened with (WallStartParameters.Users), by user id; a wall not opened has none.
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.Wall.API.Models;

namespace BRITEVEX.Wall.Service
{
    public class WallUsersInfoService : IWallUsersInfoService
    {
        private readonly Dictionary<string, Dictionary<string, WallUserModel>> _usersByWall =
            new Dictionary<string, Dictionary<string, WallUserModel>>();

        public void SetUsers(string wallId, WallUserModel[] users)
        {
            if (string.IsNullOrEmpty(wallId))
                return;
            lock (_usersByWall)
                _usersByWall[wallId] = (users ?? new WallUserModel[0])
                    .Where(user => !string.IsNullOrEmpty(user?.Id))
                    .GroupBy(user => user.Id)
                    .ToDictionary(group => group.Key, group => group.First());
        }

        public Dictionary<string, WallUserModel> GetUsers(string wallId)
        {
            lock (_usersByWall)
                return wallId != null && _usersByWall.TryGetValue(wallId, out var users)
                    ? new Dictionary<string, WallUserModel>(users)
                    : new Dictionary<string, WallUserModel>();
        }
    }
}
