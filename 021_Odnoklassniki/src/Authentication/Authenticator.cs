/*
 * Obtains a usable session for authorization. AuthorizeViaDialog takes one of three paths based on
 * the session cache. With no cached session it shows the browser login dialog. With an unexpired
 * session it returns the cache as is. With an expired session it tries a token refresh over HTTP
 * and falls back to the dialog if that raises an OdnoklassnikiException. Every path returns the
 * same ISessionCache instance, updated in place. Logout clears the cache and then the browser
 * cookies for the sign-in host.
 */
using System;
using System.Threading.Tasks;
using Browser.Ng;
using Odnoklassniki.Api.Exceptions;
using Odnoklassniki.Api.Model;
using Odnoklassniki.Api.Settings;
using Odnoklassniki.Browser;
using Odnoklassniki.Model;
using Odnoklassniki.Model.Dto;
using Odnoklassniki.Model.Session;
using Odnoklassniki.Old.Url;
using Odnoklassniki.Settings;
using XLog;

namespace Odnoklassniki.Authentication
{
    internal class Authenticator
    {
        public Authenticator(IBrowserPlatformServices browserPlatformServices,
                             ISessionCache sessionCache,
                             IOdnoklassnikiSettings settings,
                             UriResolver uriResolver,
                             UrlNavigationSettings navigationSettings,
                             OdnoklassnikiHttpClient httpClient)
        {
            _uriResolver           = uriResolver;
            _browserPlatformServices = browserPlatformServices;
            _sessionCache          = sessionCache;
            _settings              = settings;
            _navigationSettings    = navigationSettings;
            _httpClient            = httpClient;
        }

        public Task<ISessionCache> AuthorizeViaDialog(Permission[] permissions)
        {
            Log.Debug($"Authenticate with requested permissions '{permissions}'.");

            var currentSession = _sessionCache.Session;

            if (currentSession == null)
            {
                Log.Debug("No cached session found. Seems to be first login.");

                return AuthorizeViaDialogImpl(permissions);
            }

            // The cached session must carry a non-null AccessToken, because it is read without a
            // check.
            if (!currentSession.AccessToken.IsExpired)
            {
                Log.Trace("Retrieved actual session from cache.");

                // Returns an already completed task with no network call and no dialog; the caller
                // receives the cache itself.
                return Task.FromResult(_sessionCache);
            }

            Log.Debug("Cached session is already expired. Refreshing it.");

            return RefreshSessionOnExpiredSession(currentSession, permissions);
        }

        private async Task<ISessionCache> AuthorizeViaDialogImpl(Permission[] permissions)
        {
            Log.Debug("Authorizing user via dialog.");

            // The controller is disposed when this block exits, whether Show completes or throws;
            // a failed Show leaves the cache unchanged.
            using (var controller = new AuthenticationDialogController(_browserPlatformServices, _settings,
                                                                       _navigationSettings, _uriResolver,
                                                                       _httpClient))
            {
                var authenticationUrl = _uriResolver.GetAuthenticationUrl(permissions);
                var session           = await controller.Show(authenticationUrl);
                _sessionCache.UpdateSession(session);
            }

            Log.Trace("Authorized with a new session.");

            return _sessionCache;
        }

        private async Task<ISessionCache> RefreshSessionOnExpiredSession(OdnoklassnikiSession expiredSession,
                                                                         Permission[] permissions)
        {
            try
            {
                return await RefreshSession(expiredSession);
            }
            catch (OdnoklassnikiException odnoklassnikiException)
            {
                Log.Error("Refreshing session failed with error.", odnoklassnikiException);

                // Error occurred during refreshing process. So we need to provide context for user to login again
                return await AuthorizeViaDialogImpl(permissions);
            }
        }

        /// <summary>
        /// Public, and it always goes to the network without checking expiry. The refresh token and
        /// AppId build the POST URI, the SessionDto reply is converted into a session for that
        /// AppId, and the cache is overwritten with the result.
        /// </summary>
        public async Task<ISessionCache> RefreshSession(OdnoklassnikiSession session)
        {
            Log.Debug("Refreshing session via remote API.");

            var refreshUri     = _uriResolver.PostRefreshToken(session.RefreshToken, _settings.AppId);
            var refreshedToken = await _httpClient.SendPostRequest<SessionDto>(refreshUri);
            var refreshedSession = refreshedToken.ToSession(_settings.AppId);

            Log.Debug($"Received refreshed session {refreshedSession}.");

            _sessionCache.UpdateSession(refreshedSession);

            return _sessionCache;
        }

        public Task Logout()
        {
            Log.Debug("Logout and clear all cached data.");

            // The cache is emptied before cookie clearing starts, so it stays empty even if the
            // returned cookie task fails.
            _sessionCache.Clear();

            // Returns the cookie-clearing task itself; only cookies for this single host are
            // targeted.
            return _browserPlatformServices.ClearCookies("https://connect.ok.ru");
        }

        private static readonly Logger Log = LogManager.Default.GetLogger<Authenticator>();
        private readonly ISessionCache _sessionCache;
        private readonly UrlNavigationSettings _navigationSettings;
        private readonly UriResolver _uriResolver;
        private readonly IOdnoklassnikiSettings _settings;
        private readonly IBrowserPlatformServices _browserPlatformServices;
        private readonly OdnoklassnikiHttpClient _httpClient;
    }
}
