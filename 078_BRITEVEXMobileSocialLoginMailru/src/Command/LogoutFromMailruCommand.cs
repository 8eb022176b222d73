/*
 * Logs out of Mailru by first clearing the locally cached user id and access token, then returning
 * the SDK's logout task. The cache is cleared synchronously before the SDK call starts, so the
 * stored credentials are gone even if the SDK logout later fails.
 */
using System.Threading.Tasks;
using MailRu;
using SF.Common.Logging;
using BRITEVEX.Mobile.SocialLogin.Mailru.Settings;

namespace BRITEVEX.Mobile.SocialLogin.Mailru.Command
{
    public class LogoutFromMailruCommand : ILogoutFromMailruCommand
    {
        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger(nameof(LogoutFromMailruCommand));

        private readonly MailruCachingStorage _mailruCachingStorage;
        private readonly IMailRu _mailRu;

        public LogoutFromMailruCommand(MailruCachingStorage mailruCachingStorage, IMailRu mailRu)
        {
            _mailruCachingStorage = mailruCachingStorage;
            _mailRu = mailRu;
        }

        public Task Logout()
        {
            Log.Info(LogCategory.Social | LogCategory.ThirdParty, "Do logout from Mailru.");

            _mailruCachingStorage.Clear();

            return _mailRu.Logout();
        }
    }
}
