/*
 * Signs the user out: Logout first wipes the cached Vkontakte user id and token, then returns the
 * SDK's logout task for the caller to await.
 */
using System.Threading.Tasks;
using Vkontakte;
using SF.Common.Logging;
using XLog;
using BRITEVEX.Mobile.SocialLogin.Vkontakte.Settings;

namespace BRITEVEX.Mobile.SocialLogin.Vkontakte.Command
{
    public class LogoutFromVkontakteCommand : ILogoutFromVkontakteCommand
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(LogoutFromVkontakteCommand));
        private readonly VkontakteCachingStorage _vkontakteCachingStorage;
        private readonly IVkontakteSdk _vkontakte;

        public LogoutFromVkontakteCommand(VkontakteCachingStorage vkontakteCachingStorage, IVkontakteSdk vkontakte)
        {
            _vkontakteCachingStorage = vkontakteCachingStorage;
            _vkontakte = vkontakte;
        }

        public Task Logout()
        {
            Log.Info(LogCategory.Social | LogCategory.ThirdParty, "Do logout from Vkontakte.");

            // Clearing runs synchronously before the SDK call, so the cache is already empty even
            // if the SDK logout later fails.
            _vkontakteCachingStorage.Clear();
            return _vkontakte.Logout();
        }
    }
}
