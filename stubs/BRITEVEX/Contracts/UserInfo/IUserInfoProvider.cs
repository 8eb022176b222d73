// Stand-in for the framework's user-info contract (BRITEVEX.Contracts.UserInfo.IUserInfoProvider): the
// player's level progress. 125's UserInfoService implements it; its members come with the callers that read them.
namespace BRITEVEX.Contracts.UserInfo
{
    public interface IUserInfoProvider
    {
        /// <summary>The player's level.</summary>
        int UserLevel { get; }
    }
}
