/*
 * Signs the user in through the Vkontakte SDK and returns them as a SocialNetworkUser. Login opens
 * a session, fetches the current user, writes the user id and access token into the shared
 * VkontakteCachingStorage, and then converts the user with the session token. If either SDK call
 * throws, the exception propagates and nothing is cached.
 */
using System;
using System.Threading.Tasks;
using XLog;
using Vkontakte;
using Vkontakte.DTOs.Output;
using SF.Common.Logging;
using SocialNetwork.Features;
using SocialNetwork.Vkontakte;
using SocialNetwork.Vkontakte.Utils;
using BRITEVEX.Mobile.SocialLogin.Vkontakte.Settings;

namespace BRITEVEX.Mobile.SocialLogin.Vkontakte.Command
{
    public class LoginToVkontakteCommand : ILoginToVkontakteCommand
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(LoginToVkontakteCommand));
        private readonly IVkontakteSdk _vkontakte;
        private readonly VkontakteCachingStorage _vkontakteCachingStorage;
        private readonly VkontakteUserConverter _userConverter;

        public LoginToVkontakteCommand(IVkontakteSdk vkontakte, VkontakteCachingStorage vkontakteCachingStorage, VkontakteUserConverter userConverter)
        {
            _vkontakte = vkontakte;
            _vkontakteCachingStorage = vkontakteCachingStorage;
            _userConverter = userConverter;
        }

        public async Task<SocialNetworkUser> Login()
        {
            Log.Info(LogCategory.Social | LogCategory.ThirdParty, "Do login on Vkontakte.");
            // Friends and Wall are combined as flags into one permission request, and
            // ConfigureAwait(false) lets the rest of the method continue off the caller's context.
            var vkontakteSession = await _vkontakte.Login(global::Vkontakte.DTOs.Input.VkontaktePermissions.Friends | global::Vkontakte.DTOs.Input.VkontaktePermissions.Wall).ConfigureAwait(false);
            var vkontakteUser = await _vkontakte.GetCurrentUser().ConfigureAwait(false);

            // Caching happens before conversion, so the stored token is the same one handed to the
            // converter.
            PersistGeneratedAuthParams(vkontakteUser, vkontakteSession);

            Log.Info(LogCategory.Social | LogCategory.ThirdParty, "Do login on Vkontakte.");
            return _userConverter.Convert(vkontakteUser, vkontakteSession.AccessToken);
        }

        private void PersistGeneratedAuthParams(User vkontakteUser, UserSession vkontakteSession)
        {
            // The Id is turned into a string because both cached settings are string properties.
            _vkontakteCachingStorage.RefreshLastVkontakteAuthParams(vkontakteUser.Id.ToString(), vkontakteSession.AccessToken);
        }
    }
}
