/*
 * Shows the login page in a platform dialog and turns the parameters the dialog returns into a
 * UserSession. The dialog's result dictionary is read once. A missing dictionary or a missing
 * access token yields UserSession.NullSession, which callers treat as a failed login.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Browser.Ng;
using Vkontakte.Api;
using Vkontakte.DTOs.Input;
using Vkontakte.Utilities;
namespace Vkontakte.Browser
{
    internal sealed class AuthenticationDialogController : IDisposable
    {
        private readonly long _appId;
        private readonly IBrowserPlatformServices _browserPlatformServices;
        private readonly IVkontakteWindowSettings _settings;

        public AuthenticationDialogController(IBrowserPlatformServices browserPlatformServices, long appId,
            IVkontakteWindowSettings settings)
        {
            _browserPlatformServices = browserPlatformServices;
            _appId = appId;
            _settings = settings;
        }

        public async Task<UserSession> Show(string url)
        {
            // The features string carries the configured window size, e.g. width 400 and height
            // 600 give "filter=&width=400&height=600".
            using (var dialogWindowsReference = _browserPlatformServices.OpenDialog(url, "filter=&width=" + _settings.Width + "&height=" + _settings.Height, null))
            {
                var queryParameters = await dialogWindowsReference.GetResult().ConfigureAwait(false) ?? new Dictionary<string, string>();
                if (!queryParameters.ContainsKey("access_token"))
                    return UserSession.NullSession;

                // Assumes a numeric scope entry accompanies the token: the indexer throws if scope
                // is absent, and long.Parse throws if it is not a number.
                var grantedPermissions = (VkontaktePermissions) long.Parse(queryParameters["scope"]);
                var accessToken = queryParameters["access_token"];

                return new UserSession(_appId.ToString(), accessToken, grantedPermissions);
            }
        }

        public void Dispose()
        {
        }
    }
}
