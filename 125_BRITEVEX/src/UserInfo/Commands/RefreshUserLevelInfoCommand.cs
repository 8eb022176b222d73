/*
 * Wraps the user info service's Refresh as a command. Execute returns that task so callers can
 * await the refreshed level info.
 */
using System.Threading.Tasks;
using BRITEVEX.Contracts.UserInfo;

namespace BRITEVEX.UserInfo.Commands
{
    public class RefreshUserLevelInfoCommand
    {
        private readonly IUserInfoService _userInfoService;

        public RefreshUserLevelInfoCommand(IUserInfoService userInfoService)
        {
            _userInfoService = userInfoService;
        }

        public Task Execute()
        {
            return _userInfoService.Refresh();
        }
    }
}
