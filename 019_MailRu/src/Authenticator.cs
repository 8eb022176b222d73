/*
 * Produces a usable session, trying in order the session cached in memory, the one loaded from
 * storage under the app id, a token refresh over REST, and finally an interactive browser login.
 * Every newly obtained session replaces _session and is saved to storage, and RefreshSession and
 * Logout read and clear that same field. Logout drops the cached and stored session and clears the
 * browser cookies for the connect site.
 */
using System.Net.Http;
using System.Resources;
using System.Threading.Tasks;
using Browser.Ng;
using MailRu.Browser;
using MailRu.Dto;
using MailRu.Exceptions;
using MailRu.Model;
using MailRu.Model.Extensions;
using MailRu.Url;
using XLog;

namespace MailRu
{
    internal class Authenticator
    {
        private const string CookieUrl = "https://connect.mail.ru/";
        private static readonly Logger Log =  LogManager.Default.GetLogger(nameof(Authenticator));

        private readonly UrlResolver _urlResolver;
        private readonly RestClient _restClient;        
        private readonly IBrowserPlatformServices _browserPlatformServices;
        private readonly IMailRuSettings _settings;
        private readonly ISessionStorage<Session> _sessionStorage;
        private Session _session;

        public Authenticator(UrlResolver urlResolver, RestClient restClient, IBrowserPlatformServices browserPlatformServices, IMailRuSettings settings, ISessionStorage<Session> sessionStorage)
        {
            _urlResolver = urlResolver;
            _restClient = restClient;
            _browserPlatformServices = browserPlatformServices;
            _settings = settings;
            _sessionStorage = sessionStorage;
        }

        public virtual async Task<Session> Authenticate(Permission[] permissions)
        {
            Log.Info($"Authenticate {permissions}");

            // Storage is read only when nothing is cached, for example on the first call or after
            // Logout has set _session to null.
            if (_session == null)
            {
                Log.Info("Cached session is null, reading from storage");
                _session = _sessionStorage.TryLoad(_settings.AppId);
            }

            if (_session != null)
            {
                // A cached or stored session that has not expired is returned as is; its
                // permissions are not compared with the requested ones.
                if (!_session.IsExpired())
                {
                    Log.Info("Return stored session.");
                    return _session;
                }

                Log.Info("Session is expired");
                // Any refresh failure is logged and swallowed, so control falls through to the
                // browser login instead of throwing.
                try
                {
                    // If session expired, refresh it
                    await RefreshSession();
                    // The refreshed session is checked again, because the server may hand back a
                    // session that already counts as expired.
                    if (_session != null && !_session.IsExpired())
                    {
                        return _session;
                    }
                }
                catch (System.Exception e)
                {
                    Log.Error("Failed to refresh session.", e);
                }
            }
            else
            {
                Log.Info("No session found in storage.");
            }

            Log.Info("Authenticating user through browser.");
            // The controller is disposed once the dialog finishes. If Show throws, nothing is
            // saved and the exception reaches the caller.
            using (var controller = new AuthenticationDialogController(_browserPlatformServices, _settings.SuccessUrl, _settings.AppId, permissions))
            {
                _session = await controller.Show(_urlResolver.GetAuthenticationUrl(permissions));

                Log.Info("Saving session.");
                _sessionStorage.Save(_session);
                Log.Info("Return new session.");
                return _session;
            }
        }

        public virtual async Task<Session> RefreshSession()
        {
            Log.Info("RefreshSession");

            if (_session != null)
            {
                // _session is replaced only after the POST and conversion succeed; on failure the
                // old expired session stays cached. The new session carries over the old session's
                // permissions.
                _session = (await _restClient.PostRequestAsObject<SessionDto>(_urlResolver.PostRefreshToken(_session.RefreshToken, _settings.AppId))).ToSession(_settings.AppId, _session.Permissions);

                Log.Info("Saving session.");
                _sessionStorage.Save(_session);
                Log.Info("Return new session.");
                return _session;
            }

            // With no cached session, no request is sent and null is returned.
            return null;
        }

        public virtual Task Logout()
        {
            Log.Info("Logout.");
            _session = null;
            _sessionStorage.Remove(_settings.AppId);
            // The cache and storage are already cleared when this returns; the task only tracks
            // the cookie removal.
            return _browserPlatformServices.ClearCookies(CookieUrl);
        }
    }
}
