// Stand-in for the framework's user-info contract (BRITEVEX.Contracts.UserInfo.IUserInfoProvider): the
// player's level progress. 125's UserInfoService implements it; its members come with the callers that read them.
using System;

namespace BRITEVEX.Contracts.UserInfo
{
    public interface IUserInfoProvider
    {
        /// <summary>Raised each time the level progress is replaced.</summary>
        event Action ProgressChanged;

        int UserLevel { get; }

        string Experience { get; }

        /// <summary>The progress to the next level, from 0 to 1.</summary>
        float Progress { get; }
    }
}
