/*
 * Signs the user out of Odnoklassniki. It logs the action, wipes the cached user id and access
 * token, and returns the SDK's logout task without awaiting it.
 */
using System.Threading.Tasks;
using Odnoklassniki.Api;
using BRITEVEX.Mobile.SocialLogin.Odnoklassniki.Settings;
using SF.Common.Logging;
using XLog;

namespace BRITEVEX.Mobile.SocialLogin.Odnoklassniki.Command
{
    public class LogoutFromOdnoklassnikiCommand : ILogoutFromOdnoklassnikiCommand
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(LogoutFromOdnoklassnikiCommand));

        private readonly OdnoklassnikiCachingStorage _odnoklassnikiCachingStorage;
        private readonly IOdnoklassniki _odnoklassniki;

        public LogoutFromOdnoklassnikiCommand(OdnoklassnikiCachingStorage odnoklassnikiCachingStorage, IOdnoklassniki odnoklassniki)
        {
            _odnoklassnikiCachingStorage = odnoklassnikiCachingStorage;
            _odnoklassniki = odnoklassniki;
        }

        public Task Logout()
        {
            Log.Info(LogCategory.Social | LogCategory.ThirdParty, "Do logout from Odnoklassniki.");
            // The cache is cleared synchronously before the SDK call starts, so it is already
            // empty even if the returned logout task later fails.
            _odnoklassnikiCachingStorage.Clear();
            return _odnoklassniki.Logout();
        }
    }
}
