// The members of each opened wall, by user id, for the posts' senders.
using System.Collections.Generic;
using BRITEVEX.Wall.API.Models;

namespace BRITEVEX.Wall.Service
{
    public interface IWallUsersInfoService
    {
        void SetUsers(string wallId, WallUserModel[] users);

        Dictionary<string, WallUserModel> GetUsers(string wallId);
    }
}
