/*
 * Performs login through the OAuth implicit flow in a browser dialog, and logout by clearing
 * browser cookies. Login builds the authorization URL from the app id and the requested permission
 * mask, then hands it to AuthenticationDialogController, which returns the session.
 */
using System.Threading.Tasks;
using Browser.Ng;
using Vkontakte.Api;
using Vkontakte.Browser;
using Vkontakte.DTOs.Input;

namespace Vkontakte.Services
{
    internal sealed class OAuthAuthorizer : IAuthorizer
    {
        private readonly IBrowserPlatformServices _browserPlatformServices;
        private readonly IVkontakteSettings _settings;

        public OAuthAuthorizer(IBrowserPlatformServices browserPlatformServices, IVkontakteSettings settings)
        {
            _browserPlatformServices = browserPlatformServices;
            _settings = settings;
        }

        public async Task<UserSession> Login(VkontaktePermissions vkontaktePermissions)
        {
            // Permissions are sent as the decimal value of the flag mask, both as scope and as
            // state.
            var stringPermissions = ((long) vkontaktePermissions).ToString();
            var url = new UrlBuilder("https://oauth.vk.com/authorize").WithParameter("client_id", _settings.AppId)
                .WithParameter("display", "mobile")
                .WithParameter("redirect_uri", @"https://oauth.vk.com/blank.html")
                .WithParameter("scope", stringPermissions)
                .WithParameter("response_type", "token")
                .WithParameter("v", "5.87")
                .WithParameter("state", stringPermissions)
                .ToString();
            // The using statement covers the following return, so the controller is disposed after
            // the dialog result is awaited.
            using (var authenticationController = new AuthenticationDialogController(_browserPlatformServices, _settings.AppId, _settings.ViewSettings))
            return await authenticationController.Show(url);
        }

        public Task Logout()
        {
            return _browserPlatformServices.ClearCookies("https://oauth.vk.com/authorize");
        }
    }
}
