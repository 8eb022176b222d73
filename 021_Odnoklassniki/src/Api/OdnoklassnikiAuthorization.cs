/*
 * Drives sign-in and sign-out. Authorize runs the authenticator's flow, which may reuse, refresh
 * or newly create a session, inside OpenDialog so that the opening and closed events fire around
 * it. It then builds an authorized API from the session and keeps that API. Logout requires the
 * kept API, invalidates it, and then has the authenticator clear the cache and cookies. The
 * composition root created in the constructor supplies the authenticator and every authorized API.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using Browser.Ng;
using Odnoklassniki.Api.Model;
using Odnoklassniki.Api.Settings;
using Odnoklassniki.Authentication;
using Odnoklassniki.Model.Session;
using Odnoklassniki.Old.Model;
using Odnoklassniki.Utilities.Core;
using XLog;

namespace Odnoklassniki.Api
{
    public class OdnoklassnikiAuthorization : IOdnoklassnikiAuthorization
    {
        private readonly AsyncEvent _authDialogOpening = new AsyncEvent();
        private readonly AsyncEvent _authDialogClosed = new AsyncEvent();
        public event Func<Task> AuthorizationDialogOpening
        {
            add => _authDialogOpening.Fired += value;
            remove => _authDialogOpening.Fired -= value;
        }

        public event Func<Task> AuthorizationDialogClosed
        {
            add => _authDialogClosed.Fired += value;
            remove => _authDialogClosed.Fired -= value;
        }

        private static readonly Logger Log = LogManager.Default.GetLogger<OdnoklassnikiAuthorization>();
        private readonly Authenticator _authenticator;
        private readonly OdnoklassnikiCompositionRoot _compositionRoot;
        /// <summary>
        /// Null until the first successful Authorize and replaced by each later one; Logout
        /// invalidates it but leaves it set.
        /// </summary>
        private IInvalidatingAuthorizationApi _authorizationApi;

        public OdnoklassnikiAuthorization(IBrowserPlatformServices browserPlatformServices,
                                          ISessionStorage<OdnoklassnikiSession> sessionStorage,
                                          IOdnoklassnikiSettings settings, Func<HttpClient> getHttpClient)
        {
            _compositionRoot = new OdnoklassnikiCompositionRoot(browserPlatformServices, sessionStorage,
                                                                   settings, getHttpClient);
            _authenticator   = _compositionRoot.CreateAuthenticator();
        }

        public async Task<IOdnoklassnikiAuthorizedApi> Authorize(Permission[] permissions = null)
        {
            Log.Info("Authorize to Odnoklassniki.");
            // A null array falls back to Constants.Permissions; an empty array is passed through
            // as is.
            var session = await OpenDialog(() => _authenticator.AuthorizeViaDialog(permissions
                                                                                  ?? Constants.Permissions));

            // Reached only if the flow returns; when it throws, the previously kept API stays in
            // place.
            _authorizationApi = _compositionRoot.CreateAuthorizedApi(session);

            return _authorizationApi;
        }

        public Task Logout()
        {
            if (_authorizationApi == null)
            {
                Log.Error("Cannot log out from non existing session.");
                // Thrown synchronously at call time, because the method is not async and so
                // returns no faulted task.
                throw new InvalidOperationException("Cannot log out from non existing session.");
            }

            // The kept API is invalidated before the authenticator logout starts, so it is
            // invalidated even if the returned task later fails.
            _authorizationApi.InvalidateAuthorization();
            Log.Info("Logout from the current social user.");
            return _authenticator.Logout();
        }

        private async Task<T> OpenDialog<T>(Func<Task<T>> func)
        {
            try
            {
                Log.Debug("Authorization dialog is opening.");
                await _authDialogOpening.Fire();

                Log.Trace("Event AuthorizationDialogOpening is processed.");

                // The opening Fire sits inside the try, so the closed event fires whether the
                // opening handlers throw, func throws, or func succeeds. An exception thrown by
                // the closed Fire replaces any earlier one.
                return await func();
            }
            finally
            {
                Log.Debug("Authorization dialog is closed.");
                await _authDialogClosed.Fire();

                Log.Trace("Event AuthorizationDialogClosed is processed.");
            }
        }
    }
}
