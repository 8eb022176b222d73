/*
 * Signs in through the Mailru SDK and stores the session's user id and access token in the caching
 * storage. It then fetches the current user's profile and converts it, together with the token,
 * into a SocialNetworkUser. The cache is written before the profile request, so the credentials
 * stay stored even if that second call fails.
 */
using System;
using System.Threading.Tasks;
using MailRu;
using MailRu.Model;
using SF.Common.Logging;
using BRITEVEX.Mobile.SocialLogin.Mailru.Settings;
using SocialNetwork.Features;
using SocialNetwork.MailRu.Utils;

namespace BRITEVEX.Mobile.SocialLogin.Mailru.Command
{
    public class LoginToMailruCommand : ILoginToMailruCommand
    {
        public LoginToMailruCommand(IMailRu mailru,
            MailruCachingStorage mailruCachingStorage, MailRuUserConverter userConverter)
        {
            _mailru = mailru;
            _mailruCachingStorage = mailruCachingStorage;
            _userConverter = userConverter;
        }

        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger(nameof(LoginToMailruCommand));

        private readonly IMailRu _mailru;
        private readonly MailruCachingStorage _mailruCachingStorage;
        private readonly MailRuUserConverter _userConverter;

        public async Task<SocialNetworkUser> Login()
        {
            // Any exception from Authenticate propagates unchanged and leaves the cache as it was.
            var session = await _mailru.Authenticate();

            Log.Info("Logged in as Mailru user with id " + session.UserId + ".");

            _mailruCachingStorage.RefreshLastMailruAuthParams(session.UserId, session.AccessToken.Value);

            var user = await _mailru.GetCurrentUser();

            return _userConverter.Convert(user, session.AccessToken.Value);
        }
    }
}
