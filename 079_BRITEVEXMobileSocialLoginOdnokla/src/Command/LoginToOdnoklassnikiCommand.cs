/*
 * Signs the user in to Odnoklassniki and records the result. Login authorizes through the SDK,
 * fetches the current user, stores that user's id and access token in the shared caching storage,
 * and then converts the user and token into a SocialNetworkUser.
 */
using System.Threading.Tasks;
using BRITEVEX.Mobile.SocialLogin.Odnoklassniki.Settings;
using SocialNetwork.Odnoklassniki.Utils;
using XLog;
using Odnoklassniki.Api;
using Odnoklassniki.Api.Model;
using SF.Common.Logging;
using SocialNetwork.Features;

namespace BRITEVEX.Mobile.SocialLogin.Odnoklassniki.Command
{
    public class LoginToOdnoklassnikiCommand : ILoginToOdnoklassnikiCommand
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(LoginToOdnoklassnikiCommand));

        private readonly IOdnoklassniki _odnoklassniki;
        private readonly OdnoklassnikiCachingStorage _odnoklassnikiCachingStorage;
        private readonly OdnoklassnikiUserConverter _userConverter;
        
        public LoginToOdnoklassnikiCommand(IOdnoklassniki odnoklassniki, OdnoklassnikiCachingStorage odnoklassnikiCachingStorage, OdnoklassnikiUserConverter userConverter)
        {
            _odnoklassniki = odnoklassniki;
            _odnoklassnikiCachingStorage = odnoklassnikiCachingStorage;
            _userConverter = userConverter;
        }

        public async Task<SocialNetworkUser> Login()
        {
            // If Authorize or GetCurrentUser throws, the exception reaches the caller and the
            // cache keeps its earlier values. ConfigureAwait(false) lets the rest of the method
            // continue off the caller's synchronization context.
            var authData = await _odnoklassniki.Authorize(null).ConfigureAwait(false);

            var user = await _odnoklassniki.GetCurrentUser().ConfigureAwait(false);
            Log.Info($"Logged in as Odnoklassniki user with id {user.Id}.");

            _odnoklassnikiCachingStorage.RefreshLastOdnoklassnikiAuthParams(user.Id, authData.AccessToken.Token);

            return _userConverter.Convert(user, authData.AccessToken.Token);            
        }
    }
}
