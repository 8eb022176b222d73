// Stand-in for the framework's user-info service contract (BRITEVEX.Contracts.UserInfo.IUserInfoService), implemented
// by 125's UserInfoService: the level progress read from the level service, and the level-up.
using System.Threading.Tasks;

namespace BRITEVEX.Contracts.UserInfo
{
    public interface IUserInfoService : IUserInfoProvider
    {
        Task InitUserInfo();

        /// <summary>Reads the level progress again; a failed read keeps the one held.</summary>
        Task Refresh();

        /// <summary>Levels the player up when the progress is full, and gives the level's rewards (Empty when none).</summary>
        Task<LevelUpRewards> DoLevelUp();
    }
}
